using UnityEngine;

/// <summary>
/// The road of a run. The three lanes lie g_MaxOffsetX apart across the road. CurrentPlayerStayTrack
/// is the track piece under the player, null until a road is laid.
/// </summary>
public class RoadController : MonoBehaviour
{
    /// <summary>
    /// Distance from the middle lane to a side lane.
    /// </summary>
    public const float g_MaxOffsetX = 2.5f;

    private static RoadController m_kInstance;

    [HideInInspector]
    public TrackPiece CurrentPlayerStayTrack;

    public static RoadController Instance
    {
        get { return m_kInstance; }
    }

    void Awake()
    {
        m_kInstance = this;
    }

    public void OnStartGame()
    {
        CurrentPlayerStayTrack = null;
    }

    public void OnEndGame()
    {
        CurrentPlayerStayTrack = null;
    }
}
