/*
 * Season leaderboard panel that toggles between this week and last week. OpenUI requests the rank
 * list; only when the callback reports a network connection does it mark the current season as
 * shown, refresh the labels and fill the top-three slots. SwitchSeason flips the flag and
 * refreshes again. UpdateUI picks the player's current or last entry and stores the season end
 * time, which Update turns into a countdown every frame.
 */
using System.Text;
using System.Collections.Generic;
using UnityEngine;

public class RankCurrentSeasonUI : RankBaseUI
{
    [SerializeField]
    protected UILabel mMyRankLab;

    [SerializeField]
    protected UILabel mMyScoreLab;
    
    [SerializeField]
    protected List<RankItem> mRankItems;

    [SerializeField]
    private UILabel mRestTime;

    [SerializeField]
    private RankItem[] mLastSeasonTop3;

    [SerializeField]
    private UILabel mLastWeekButtonLabel;

    [SerializeField]
    private UILabel mLittleTitleLabel;

    /// <summary>
    /// False until the first successful open; a season end time of 0 keeps the countdown from being
    /// drawn.
    /// </summary>
    bool m_bShowingCurrentSeason = false;
    uint m_uiSeasonEndTime = 0;

    public override void UpdateUI<T>(List<T> dataList)
    {
        // The flag chooses which own-rank entry is shown, regardless of the list passed in.
        UpdateMyRankUI(m_bShowingCurrentSeason ? RankDataMgr.s_Instance.MyRankData : RankDataMgr.s_Instance.MyLastRankData);
        // The button names the other week while the title names the week being shown.
        mLastWeekButtonLabel.text = m_bShowingCurrentSeason ? "上周排名" : "本周排名";
        mLittleTitleLabel.text = m_bShowingCurrentSeason ? "本周排名" : "上周排名";
        m_uiSeasonEndTime = RankDataMgr.s_Instance.SeasonEndTime;
    }

    private void UpdateTop3Score()
    {
        for (var i = 0; i < mLastSeasonTop3.Length; ++i)
        {
            // The top-three slots always come from LastSeasonDataList, whichever season the flag
            // selects, and are filled only from OpenUI.
            var data = this.getSpecialRankDataByRank(i + 1);
            this.mLastSeasonTop3[i].Setup(data);
        }
    }

    private RankData getSpecialRankDataByRank(int rankId)
    {
        var list = RankDataMgr.s_Instance.LastSeasonDataList;
        for (var i = 0; i < list.Count; ++i)
        {
            if (list[i].rank == rankId)
            {
                return list[i];
            }
        }

        return null;
    }

    private void UpdateMyRankUI(RankData data)
    {
        if (null == data)
        {
            mMyRankLab.text = "未上榜";
            mMyScoreLab.text = "0";
        }
        else
        {
            // Rank 0 shows the unranked text; rank 7 shows "7".
            var label = (data.rank == 0) ? "未上榜" : data.rank + string.Empty;
            mMyRankLab.text = label;

            mMyScoreLab.text = data.score.ToString();
        }
    }

    public override void OpenUI()
    {
        RankNetwork.s_Instance.ReqRankList(0, 50, 1, delegate(bool haveNet)
        {
            if (haveNet)
            {
                m_bShowingCurrentSeason = true;
                this.UpdateUI(RankDataMgr.s_Instance.NormalRankDataList);
                this.UpdateTop3Score();
            }

        }, true, true);
            
    }
    
    public void SwitchSeason()
    {
        m_bShowingCurrentSeason = !m_bShowingCurrentSeason;
        this.UpdateUI(m_bShowingCurrentSeason ? RankDataMgr.s_Instance.NormalRankDataList : RankDataMgr.s_Instance.LastSeasonDataList);

    }

    void Update()
    {
        if (m_uiSeasonEndTime != 0)
        {
            var timeStapNow = ServerTime.Instance.CurrentTimeStamp;
            int seconds = (int)(m_uiSeasonEndTime - timeStapNow);
            var strTime = new StringBuilder();
            strTime.Append("赛季剩余：");
            // When seconds is zero or below, only the prefix is shown.
            strTime.Append(seconds <= 0 ? string.Empty : Utils.parseTimeSeconds(seconds, 1));
            mRestTime.text = strTime.ToString();
        }
    }
}
