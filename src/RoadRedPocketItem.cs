using System.Collections;
using UnityEngine;

/// <summary>
/// A red packet (R2) slot on the road, for the league (ChampionshipMgr) while it runs. A run lays
/// its red packets ChampionshipMgr.m_GenerateFrequency metres apart, the first at that distance, up
/// to the run's m_currentGameLimitRedPocket; a slot laid where none is due stays empty. Picked, a
/// red packet counts in the run (GameRoundInfo.RedPocketItemCount), which the result page uploads.
/// No PROP_TYPE names it: of the default type (Silver), the coin trigger picks it.
/// </summary>
public class RoadRedPocketItem : RoadPropItem
{
    private static int s_iGenerateCount;
    private static float s_dNextDistance;

    private bool m_bRedPocket;

    /// <summary>
    /// PreGame: this run's frequency and number of red packets are drawn.
    /// </summary>
    public static void OnStartGame()
    {
        ChampionshipMgr.generateRandomFrequency();
        ChampionshipMgr.generateGameLimitRedPocket();
        s_iGenerateCount = 0;
        s_dNextDistance = ChampionshipMgr.m_GenerateFrequency;
    }

    public override void AfterSetPositionInfos()
    {
        float dDistance = Mathf.Abs(transform.position.z - PlayerController.Instance.IdlePlayerPos.z);
        m_bRedPocket = ChampionshipMgr.CurrentActivityState == LEAGUE_STATE.ACTIVITI_ING
                       && s_iGenerateCount < ChampionshipMgr.m_currentGameLimitRedPocket && dDistance >= s_dNextDistance;
        if (m_bRedPocket)
        {
            s_iGenerateCount++;
            s_dNextDistance = dDistance + ChampionshipMgr.m_GenerateFrequency;
        }
        if (m_kRotateObject != null)
        {
            NGUITools.SetActive(m_kRotateObject.gameObject, m_bRedPocket);
        }
    }

    public override IEnumerator AfterSetPositionInfosIEnumerator()
    {
        AfterSetPositionInfos();
        yield return null;
    }

    public override void OnPick()
    {
        if (!m_bRedPocket)
        {
            return;
        }
        m_bRedPocket = false;
        OnPickPropItemSound(true);
        GameRoundInfo.RedPocketItemCount.Value++;
        RoadPackage.DespawnRoadPoolItem(this);
    }
}
