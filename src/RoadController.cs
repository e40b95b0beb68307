using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The road of a run. The three lanes lie g_MaxOffsetX apart across the road. From the start of a
/// run the road is laid piece by piece (TrackpieceDefinedData from the pools, RoadPackage choosing
/// the road data) GENERATE_AHEAD_DISTANCE ahead of the player, who runs toward -z as RoadPackage
/// counts the run, and the pieces left CLEAR_BEHIND_DISTANCE behind go back to the pools.
/// CurrentPlayerStayTrack is the piece under the player, null until a road is laid; entering the
/// first piece of a road data tells BossRoadController, which turns the boss and monster modes on
/// and off. A boss road is asked for at each RoadPackage.DISTANCE_2_END_BOSS of the run.
/// </summary>
public class RoadController : MonoBehaviour
{
    /// <summary>
    /// Distance from the middle lane to a side lane.
    /// </summary>
    public const float g_MaxOffsetX = 2.5f;

    public const float GENERATE_AHEAD_DISTANCE = 150f;
    public const float CLEAR_BEHIND_DISTANCE = 30f;

    /// <summary>
    /// Items to be laid nearer than this to the player are made at once; farther ones are spread
    /// over frames.
    /// </summary>
    public const float SHOW_DIRECTLY_DISTANCE = 60f;

    /// <summary>
    /// The road starts this far behind the player.
    /// </summary>
    public const float ROAD_START_BEHIND = 10f;

    /// <summary>
    /// So many last road data are not drawn again at random.
    /// </summary>
    const int RECENT_ROAD_DATA_COUNT = 2;

    private static RoadController m_kInstance;

    [HideInInspector]
    public TrackPiece CurrentPlayerStayTrack;

    [HideInInspector]
    public Road_Environment_Type m_kCurrentEnvironmentType;

    [HideInInspector]
    public float m_dNeed2ChangeEnvironmentZ;

    private List<TrackpieceDefinedData> m_arrTrackPieces = new List<TrackpieceDefinedData>();
    private List<string> m_arrRecentRoadData = new List<string>();
    private Vector3 m_vctNextPiecePos;
    private float m_dStartZ;
    private bool m_bRoadActive;
    private bool m_bGenerateDirectly;

    public static RoadController Instance
    {
        get { return m_kInstance; }
    }

    void Awake()
    {
        m_kInstance = this;
    }

    /// <summary>
    /// PreGame: the old road goes, a new one is laid at once up to GENERATE_AHEAD_DISTANCE ahead of
    /// where the run starts.
    /// </summary>
    public void OnStartGame()
    {
        ClearRoad();
        RoadPackage.Reset();
        m_kCurrentEnvironmentType = RandomRoadSkinGenerator.GetRandomEnvironmentType();
        m_arrRecentRoadData.Clear();

        Vector3 vctStart = PlayerController.Instance.IdlePlayerPos;
        m_dStartZ = vctStart.z;
        m_dNeed2ChangeEnvironmentZ = m_dStartZ;
        m_vctNextPiecePos = new Vector3(vctStart.x, vctStart.y, vctStart.z + ROAD_START_BEHIND);

        m_bRoadActive = true;
        m_bGenerateDirectly = true;
        GenerateRoadAhead(vctStart.z);
        m_bGenerateDirectly = false;
        UpdatePlayerStayTrack(vctStart.z);
    }

    /// <summary>
    /// Back to the main page: the road goes back to the pools.
    /// </summary>
    public void OnEndGame()
    {
        ClearRoad();
    }

    /// <summary>
    /// While the road is first laid everything shows at once; later, what comes near the player.
    /// </summary>
    public bool ShouldShowItemDirectly(RoadPoolItem kItem)
    {
        if (m_bGenerateDirectly || kItem == null || PlayerController.Instance == null)
        {
            return true;
        }
        return Mathf.Abs(kItem.transform.position.z - PlayerController.Instance.mTranSelf.position.z) < SHOW_DIRECTLY_DISTANCE;
    }

    void Update()
    {
        if (!m_bRoadActive || PlayerController.Instance == null)
        {
            return;
        }
        float dPlayerZ = PlayerController.Instance.mTranSelf.position.z;
        GenerateRoadAhead(dPlayerZ);
        ClearRoadBehind(dPlayerZ);
        UpdatePlayerStayTrack(dPlayerZ);
    }

    void GenerateRoadAhead(float dPlayerZ)
    {
        while (m_vctNextPiecePos.z > dPlayerZ - GENERATE_AHEAD_DISTANCE)
        {
            if (!GenerateNextRoadData())
            {
                break;
            }
        }
    }

    /// <summary>
    /// Lays the pieces of the next road data; false when it laid no length of road.
    /// </summary>
    bool GenerateNextRoadData()
    {
        float dStartZ = m_vctNextPiecePos.z;
        // A coupon comes due once the road is laid past the run's next coupon distance; a boss at
        // each DISTANCE_2_END_BOSS of the run, as many as BossRoadController lets come, once the
        // player has left the last boss's mode (a road laid between its BossEnd and the next
        // BossStart takes the player out of BossMode, so that the next BossStart enters it again).
        CollectExchangeGenerator.UpdateGenerateDistance(dStartZ - m_dStartZ);
        if (Mathf.Abs(dStartZ - m_dStartZ) >= RoadPackage.DISTANCE_2_END_BOSS * (BossRoadController.m_dCurrentBossNumOneRound + 1)
            && !ISingleton<GameController>.Instance.IsCurrentModeType(GAME_MODE_TYPE.BossMode))
        {
            BossRoadController.TriggerGenerateBossStartRoad();
        }
        RoadDataStruct kRoadData = RoadPackage.GetNextRoadData(dStartZ - m_dStartZ, m_arrRecentRoadData);
        if (kRoadData.roads == null)
        {
            return false;
        }
        m_arrRecentRoadData.Add(kRoadData.name);
        if (m_arrRecentRoadData.Count > RECENT_ROAD_DATA_COUNT)
        {
            m_arrRecentRoadData.RemoveAt(0);
        }

        for (int i = 0; i < kRoadData.roads.Count; i++)
        {
            Road kRoad = kRoadData.roads[i];
            TrackpieceDefinedData kPiece = RoadPackage.PackageOneRoad(kRoad.module);
            if (kPiece == null || kPiece.mLocalPaths == null || kPiece.mLocalPaths.Length < 2)
            {
                if (kPiece != null)
                {
                    RoadPackage.DespawnRoadPoolItem(kPiece);
                }
                continue;
            }
            Transform kTran = kPiece.transform;
            kTran.parent = transform;
            kTran.position = m_vctNextPiecePos;
            kTran.rotation = Quaternion.identity;
            kPiece.InitSelf(kPiece.RoadLength);
            kPiece.strRoadDataName = kRoadData.name;
            kPiece.mBelongRoadData = kRoadData;
            m_arrTrackPieces.Add(kPiece);
            m_vctNextPiecePos = kPiece.GetVecs(kPiece.mLocalPaths.Length - 1);
            kPiece.NotifyInitRoadObject(kRoad);
        }
        return m_vctNextPiecePos.z < dStartZ;
    }

    /// <summary>
    /// Pieces whose end lies CLEAR_BEHIND_DISTANCE behind the player, and whose items are all laid,
    /// go back to the pools with what lies on them.
    /// </summary>
    void ClearRoadBehind(float dPlayerZ)
    {
        while (m_arrTrackPieces.Count > 0)
        {
            TrackpieceDefinedData kPiece = m_arrTrackPieces[0];
            if (kPiece == CurrentPlayerStayTrack || !kPiece.m_bGenerateFinish
                || GetPieceEndZ(kPiece) <= dPlayerZ + CLEAR_BEHIND_DISTANCE)
            {
                break;
            }
            m_arrTrackPieces.RemoveAt(0);
            DespawnPiece(kPiece);
        }
    }

    void UpdatePlayerStayTrack(float dPlayerZ)
    {
        for (int i = 0; i < m_arrTrackPieces.Count; i++)
        {
            TrackpieceDefinedData kPiece = m_arrTrackPieces[i];
            if (kPiece.transform.position.z >= dPlayerZ && dPlayerZ > GetPieceEndZ(kPiece))
            {
                if (kPiece != CurrentPlayerStayTrack)
                {
                    bool bNewRoadData = CurrentPlayerStayTrack == null
                        || CurrentPlayerStayTrack.mBelongRoadData.roads != kPiece.mBelongRoadData.roads;
                    CurrentPlayerStayTrack = kPiece;
                    if (bNewRoadData)
                    {
                        BossRoadController.OnGoToNextTrack(kPiece.mBelongRoadData);
                    }
                }
                return;
            }
        }
    }

    static float GetPieceEndZ(TrackpieceDefinedData kPiece)
    {
        return kPiece.GetVecs(kPiece.mLocalPaths.Length - 1).z;
    }

    static void DespawnPiece(TrackpieceDefinedData kPiece)
    {
        kPiece.StopAllCoroutines();
        kPiece.clearMovingObstacle();
        RoadPackage.DespawnRoadPoolItem(kPiece);
    }

    void ClearRoad()
    {
        for (int i = 0; i < m_arrTrackPieces.Count; i++)
        {
            DespawnPiece(m_arrTrackPieces[i]);
        }
        m_arrTrackPieces.Clear();
        CurrentPlayerStayTrack = null;
        m_bRoadActive = false;
    }

    /// <summary>
    /// The pieces laid now, nearest first.
    /// </summary>
    public List<TrackpieceDefinedData> TrackPieces
    {
        get { return m_arrTrackPieces; }
    }
}
