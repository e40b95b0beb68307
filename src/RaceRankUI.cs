/*
 * Championship leaderboard panel driven by ChampionshipMgr's activity state. OnEnable subscribes
 * UpdateRaceRankUI to state changes; OnDisable unsubscribes it and cancels the countdown Invokes.
 * Each refresh sets the claim buttons first, then picks the title, countdown text, award grid and
 * the player's own rank, score and collect icon according to the state. OpenUI redraws from
 * current data at once and, in some states, asks the manager to load data and redraw again when it
 * arrives. Claiming goes through ChampionshipMgr.GetPrize, and the buttons swap on success.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class RaceRankUI : RankBaseUI
{
    [SerializeField]
    private GameObject mGetBtn;
    List<RankItem> mItems;
    [SerializeField]
    private UILabel mLeftTimeLabel;
    [SerializeField]
    private UILabel[] mMyRaceRankLabel;
    [SerializeField]
    private UILabel[] mMyRaceScoreLabel;
    [SerializeField]
    private GameObject mAlreadyGetBtnGo;
    [SerializeField]
    private UIGrid mAwardGrid;
    private List<RankAwardItem> mAwardItems;
    [SerializeField]
    private GameObject mAwardItemGo;
    [SerializeField]
    private UILabel mRewardLeftTimeLabel;
    [SerializeField]
    private GameObject mTitleObject;
    [SerializeField]
    private UILabel mChampionShipTitle;
    [SerializeField]
    private GameObject mRankTopBarContainer;

    [SerializeField]
    private UISprite[] mMyCollectIcon;

    [SerializeField]
    private GameObject mHasButtonContainer;

    [SerializeField]
    private GameObject mNotButtonContainer;

    [SerializeField]
    private UILabel mActivityEndTips;
    void Awake()
    {
        // Both fields then refer to the same UILabel, so toggles on either affect one object; in
        // ACTIVITI_ING the label is hidden at first and then shown again as the reward countdown.
        mRewardLeftTimeLabel = mLeftTimeLabel;
        mItems = new List<RankItem>();
        mAwardItems = new List<RankAwardItem>();
    }
    void OnEnable()
    {
        // Paired with the removal in OnDisable so an inactive panel is not redrawn on state
        // changes.
        ChampionshipMgr.OnChangeState += UpdateRaceRankUI;
    }

    void OnDisable()
    {
        ChampionshipMgr.OnChangeState -= UpdateRaceRankUI;

        // Stops the self-rescheduling countdowns while the panel is disabled.
        CancelInvoke("UpdateRewardLeftTimeLabel");
        CancelInvoke("UpdateLeftTimeLabel");
    }

    void UpdateRaceRankUI()
    {
        LEAGUE_STATE eCurrSate = ChampionshipMgr.CurrentActivityState;

        // Hidden up front; only the running and prize states turn it back on.
        NGUITools.SetActive(mRewardLeftTimeLabel.gameObject, false);

        // Must precede UpdateMyInfo, which reads the buttons' activeInHierarchy to choose between
        // the two containers.
        SetBtnState();

        NGUITools.SetActive(mTitleObject, eCurrSate != LEAGUE_STATE.NONE);
        // An activity type of 1 selects the first title; any other value gets the second.
        mChampionShipTitle.text = ChampionshipMgr.m_activityType == 1 ? "魔晶争霸赛" : "魔晶收集赛";

        NGUITools.SetActive(mActivityEndTips.gameObject, eCurrSate == LEAGUE_STATE.ACTIVITY_END);

        switch (eCurrSate)
        {
            case LEAGUE_STATE.NONE:
                mLeftTimeLabel.gameObject.SetActive(true);
                mLeftTimeLabel.text = "暂无活动";
                UpdateMyInfo(false);
                UpdateRankAndAwardList(false, false);
                break;
            case LEAGUE_STATE.ACTIVITI_ING:
                mLeftTimeLabel.gameObject.SetActive(false);
                UpdateRankAndAwardList(true, true);
                UpdateMyInfo(true);
                NGUITools.SetActive(mRewardLeftTimeLabel.gameObject, true);
                mRewardLeftTimeLabel.text = "距离比赛结束还剩：" + Utils.SecondToTimeStr((int)ChampionshipMgr.CurrentStateRestTime);
                // Starts a one-second loop in UpdateRewardLeftTimeLabel, which keeps rescheduling
                // itself while the state stays running or prize.
                Invoke("UpdateRewardLeftTimeLabel", 1);
                break;
            case LEAGUE_STATE.ACTIVITY_END:
                mLeftTimeLabel.gameObject.SetActive(true);
                mLeftTimeLabel.text = string.Empty;
                UpdateMyInfo(true);
                UpdateRankAndAwardList(true, false);
                break;
            case LEAGUE_STATE.PRE_ACTIVITY:
                mLeftTimeLabel.gameObject.SetActive(true);
                mLeftTimeLabel.text = "距离开赛还有：" + Utils.SecondToTimeStr((int)ChampionshipMgr.CurrentStateRestTime);
                // Starts the pre-activity countdown loop in UpdateLeftTimeLabel.
                Invoke("UpdateLeftTimeLabel", 1);
                UpdateRankAndAwardList(false, true);
                UpdateMyInfo(false);
                break;
            case LEAGUE_STATE.PRIZE_ING:
                mLeftTimeLabel.gameObject.SetActive(false);
                UpdateRankAndAwardList(true, true);
                UpdateMyInfo(true);
                NGUITools.SetActive(mRewardLeftTimeLabel.gameObject, true);
                mRewardLeftTimeLabel.text = "领取剩余时间：" + Utils.parseTimeSeconds((int)ChampionshipMgr.CurrentStateRestTime);
                Invoke("UpdateRewardLeftTimeLabel", 1);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Refreshes the countdown and schedules itself again one second later, but only in PRIZE_ING
    /// or ACTIVITI_ING; any other state ends the loop and leaves the last text in place.
    /// </summary>
    void UpdateRewardLeftTimeLabel()
    {

        LEAGUE_STATE eCurrSate = ChampionshipMgr.CurrentActivityState;
        switch (eCurrSate)
        {
            case LEAGUE_STATE.PRIZE_ING:
                mRewardLeftTimeLabel.text = "领取剩余时间：" + Utils.SecondToTimeStr((int)ChampionshipMgr.CurrentStateRestTime);
                Invoke("UpdateRewardLeftTimeLabel", 1);
                break;
            case LEAGUE_STATE.ACTIVITI_ING:
                mRewardLeftTimeLabel.text = "距离比赛结束还剩：" + Utils.SecondToTimeStr((int)ChampionshipMgr.CurrentStateRestTime);
                Invoke("UpdateRewardLeftTimeLabel", 1);
                break;
            default:
                break;
        }

    }

    /// <summary>
    /// Same self-rescheduling pattern, limited to PRE_ACTIVITY.
    /// </summary>
    void UpdateLeftTimeLabel()
    {
        LEAGUE_STATE eCurrSate = ChampionshipMgr.CurrentActivityState;

        switch (eCurrSate)
        {
            case LEAGUE_STATE.PRE_ACTIVITY:
                mLeftTimeLabel.text = "距离开赛还有：" + Utils.SecondToTimeStr((int)ChampionshipMgr.CurrentStateRestTime);
                Invoke("UpdateLeftTimeLabel", 1);
                break;
            default:
                break;
        }

    }

    /// <summary>
    /// 根据传进来的Flag来控制显示
    /// </summary>
    /// <param name="isShowRank"></param>
    void UpdateRankAndAwardList(bool isShowRank, bool isShowAward)
    {
        // Of the rank flag's effects, only the top-bar container's visibility is visible here.
        NGUITools.SetActive(mRankTopBarContainer, isShowRank);
        if (isShowRank)
        {
            List<LeagueRankDataStruct> rankStruct = ChampionshipMgr.m_arrLeagueRankList;
        }
        else
        {
            List<int> rankList = new List<int>();
            rankList.Clear();
        }

        if (isShowAward)
        {
            List<LeagueReward> awardStruct = ChampionshipMgr.m_arrLeagueRewardList;
            // Each RankAwardItem.Setup reads and increments this shared static to pick its colour,
            // so it is reset before filling; row order then decides colours: row 0 gold, rows 3
            // and later the last colour.
            RankAwardItem.Index = 0;
            UIUpdateItemUtility.UpdateItem(awardStruct, mAwardItems, mAwardItemGo, mAwardGrid.transform, mAwardGrid);
        }
        else
        {
            List<int> awardList = new List<int>();
            awardList.Clear();
            // Passing an empty list drives the award grid to zero entries through the same item
            // pool.
            UIUpdateItemUtility.UpdateItem(awardList, mAwardItems, mAwardItemGo, mAwardGrid.transform, mAwardGrid);
        }
    }

    /// <summary>
    /// 更新我的信息
    /// </summary>
    /// <param name="isShow"></param>
    void UpdateMyInfo(bool isShow)
    {
        // When isShow is true, exactly one container is shown: the button container if either
        // claim button is active in the hierarchy, otherwise the no-button one. When isShow is
        // false, both are hidden.
        NGUITools.SetActive(mHasButtonContainer, isShow && (mAlreadyGetBtnGo.activeInHierarchy || mGetBtn.activeInHierarchy));
        NGUITools.SetActive(mNotButtonContainer, isShow && !mAlreadyGetBtnGo.activeInHierarchy && !mGetBtn.activeInHierarchy);
        if (isShow)
        {

            LeagueMyRankDataStruct myRankDataInfo = ChampionshipMgr.m_kMySelfRankData;
            bool isCollect = ChampionshipMgr.m_activityType == (int)CHAMPIONSHIP_TYPE.TYPE_COLLECT_MIJING;

            if (myRankDataInfo == null)
            {
                // The loop bound comes from the rank-label array, so the score-label and icon
                // arrays must be at least as long.
                for (int i = 0; i < mMyRaceRankLabel.Length; i++)
                {
                    mMyRaceScoreLabel[i].text = "0";
                    mMyRaceRankLabel[i].text = "暂无";
                    mMyCollectIcon[i].enabled = isCollect;
                }
            }
            else
            {
                // Rank 0 becomes an empty string, which the loop below shows as the unranked text;
                // rank 12 becomes "12".
                string rankStr = myRankDataInfo.rank != 0 ? myRankDataInfo.rank + string.Empty : string.Empty;

                int iScore = 0;//显示的分数值

                // A zero server score falls back to the saved maximum for the current activity ID;
                // TryGetValue leaves iScore at 0 when no entry exists.
                if (myRankDataInfo.score == 0)
                {
                    //如果服务器返回的数据没有记录分数，则从本地取
                    GDM.getSaveAbleData<ChampionshipSaveData>().m_maxScoreInChampionShip.TryGetValue(ChampionshipMgr.m_dCurrentActivityId, out iScore);
                }
                else
                {
                    iScore = (int)myRankDataInfo.score;
                }

                // The icon stays empty unless this is the collect type and the collect item's
                // config is found.
                string icon = string.Empty;

                if (isCollect)
                {
                    int iItemId = ChampionshipMgr.m_collectItemId;
                    Cfg_ItemConfig itemconfig = null;
                    if (ConfigData.Instance.ItemConfigDic.TryGetValue(iItemId, out itemconfig))
                    {
                        icon = itemconfig.ItemIcon;
                    }
                }


                for (int i = 0; i < mMyRaceRankLabel.Length; i++)
                {
                    
                    mMyRaceScoreLabel[i].text = iScore.ToString();
                    mMyRaceRankLabel[i].text = rankStr == string.Empty ? "未上榜" : rankStr;

                    mMyCollectIcon[i].enabled = isCollect;
                    mMyCollectIcon[i].spriteName = icon;
                }
            }
        }

    }

    public override void OpenUI()
    {
        UpdateRaceRankUI();

        LEAGUE_STATE eCurrSate = ChampionshipMgr.CurrentActivityState;

        // Running and prize states reload rank data, NONE reloads activity data, and PRE_ACTIVITY
        // and ACTIVITY_END rely only on the immediate redraw above.
        if (eCurrSate == LEAGUE_STATE.ACTIVITI_ING || eCurrSate == LEAGUE_STATE.PRIZE_ING)
        {
            ChampionshipMgr.LoadRankData(UpdateRaceRankUI);
        }
        else if (eCurrSate == LEAGUE_STATE.NONE)
        {
            ChampionshipMgr.LoadData(UpdateRaceRankUI);
        }
    }

    public void SetBtnState()
    {
        var KRewardStatus = ChampionshipMgr.m_kMyRankPrizeData;
        LEAGUE_STATE eCurrSate = ChampionshipMgr.CurrentActivityState;
        // With no prize status, or once the activity has ended, both buttons are hidden and the
        // status switch is skipped.
        if (KRewardStatus == null || eCurrSate == LEAGUE_STATE.ACTIVITY_END)
        {
            mGetBtn.SetActive(false);
            mAlreadyGetBtnGo.SetActive(false);
            return;
        }

        switch (KRewardStatus.status)
        {
            // This status shows the claim button and hides the claimed marker.
            case (int)LeaguePrizeStatus.NO_ELIGIBLE_FOR_ACCEPT:
                mGetBtn.gameObject.SetActive(true);
                mAlreadyGetBtnGo.SetActive(false);
                break;

            case (int)LeaguePrizeStatus.OBTAINED:
                mGetBtn.gameObject.SetActive(false);
                mAlreadyGetBtnGo.SetActive(true);
                break;

            // These statuses hide both buttons.
            case (int)LeaguePrizeStatus.NOT_IN_A_PERIOD_OF_RECEIVING:
            case (int)LeaguePrizeStatus.LESS_THAN_SCORE_OBTAIN:
            case (int)LeaguePrizeStatus.NOT_IN_A_PERIOD_OF_LEAGUE:
            case (int)LeaguePrizeStatus.NONPOLYMERIC:
                mGetBtn.SetActive(false);
                mAlreadyGetBtnGo.SetActive(false);
                break;
            // An unlisted status leaves both buttons as they were.
            default:
                break;
        }
    }

    public void OnClickHelpBtn()
    {
        DialogPage.Show(DialogState.Yes, ChampionshipMgr.m_strActivityHelp, "帮助");
    }

    public void OnClickGetBtn()
    {
        ChampionshipMgr.GetPrize(OnSuccess);
    }

    void OnSuccess(bool isSuccess)
    {

        // Only success swaps the buttons; the containers chosen in UpdateMyInfo are not recomputed
        // until the next refresh.
        if (isSuccess)
        {
            mGetBtn.gameObject.SetActive(false);
            mAlreadyGetBtnGo.SetActive(true);
        }
    }
}
