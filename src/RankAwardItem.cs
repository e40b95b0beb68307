/*
 * Draws one reward row in the championship award grid, filled through Setup with a LeagueReward.
 * It writes the rank range and description, colours the rank label by the shared static Index, and
 * darkens the background when the player's rank falls inside the range. Index increases by one per
 * Setup, so callers reset it before filling a grid.
 */
using UnityEngine;

using System.Collections.Generic;

public class RankAwardItem : MonoBehaviour, IUtilityItem
{
    [SerializeField]
    List<RankEntityItem> Items;
    [SerializeField]
    UILabel mRankLabel;
    [SerializeField]
    UISprite mBG;
    [SerializeField]
    UILabel mPrizeContentTips;
    /// <summary>
    /// The three colour arrays are indexed in parallel: entries 0–2 style the first three rows and
    /// the last entry styles every later row.
    /// </summary>
    string[] mTopColor = new string[] { "#FFFE99FF", "#F2F2FCFF", "#FFF2E7FF", "#285095FF" };//每条获奖线的渐变颜色,最后一个是号外
    string[] mBottomColor = new string[] { "#FBC122FF", "#C2DEF6FF", "#D9774AFF", "#285095FF" };//每条获奖线的渐变渐变颜色
    string[] mEffectColor = new string[] { "#C45D01FF", "#3954BDFF", "#C14602FF", "#285095FF" };//每条获奖线的描边颜色
    public static int Index;

    public void Setup<D>(D data)
    {
        gameObject.SetActive(true);
        LeagueReward awardData = data as LeagueReward;

        // Start 1 and end 10 give "1-10"; equal bounds such as 4 and 4 give "4".
        string rankRangeStr = awardData.rewardStartNum != awardData.rewardEndNum ? awardData.rewardStartNum + "-" + awardData.rewardEndNum : awardData.rewardStartNum + string.Empty;
        mRankLabel.text = "第" + rankRangeStr + "名";

        mPrizeContentTips.text = awardData.rewardDesc;

        SetRankLabelByIndex(mRankLabel, Index);

        LeagueMyRankDataStruct rankData = ChampionshipMgr.m_kMySelfRankData;
        // Without rank data, myRank is a random value from 100000 to 999998, because the integer
        // Range excludes its maximum; the highlight then depends on whether this range covers it.
        uint myRank = (uint)UnityEngine.Random.Range(100000, 999999);
        if (rankData != null)
        {
            myRank = rankData.rank;
        }

        if (myRank >= awardData.rewardStartNum && myRank <= awardData.rewardEndNum)
        {
            mBG.spriteName = "UI_ranking_award_bg_dark";
        }
        else
        {
            mBG.spriteName = "UI_ranking_award_bg";
        }
        // Advances the shared counter so the next row takes the next colour.
        Index++;
    }
    public void CloseSelf()
    {
        gameObject.SetActive(false);
    }

    private void SetRankLabelByIndex(UILabel label, int index)
    {
        // An index of 5 clamps to 3, the last colour set, which also turns the outline off.
        index = Mathf.Clamp(index, 0, mTopColor.Length - 1);
        label.gradientTop = Utils.colorHx16toRGB(mTopColor[index]);
        label.gradientBottom = Utils.colorHx16toRGB(mBottomColor[index]);
        if (index == mTopColor.Length - 1)
        {
            label.effectStyle = UILabel.Effect.None;
        }
        else
        {
            label.effectStyle = UILabel.Effect.Outline;
        }

        label.effectColor = Utils.colorHx16toRGB(mEffectColor[index]);
    }
}
