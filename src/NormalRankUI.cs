/*
 * Forwards opening and the previous-rank button to the current-season rank panel, which does all
 * the work.
 */
using UnityEngine;

public class NormalRankUI : MonoBehaviour
{
    [SerializeField]
    private RankCurrentSeasonUI m_kCurrentSeasonRank;

    public void OpenUI()
    {
        m_kCurrentSeasonRank.OpenUI();
    }
    
    public void OnClickShowPreviousRank()
    {
        m_kCurrentSeasonRank.SwitchSeason();
    }
}
