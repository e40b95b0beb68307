/*
 * Ranking popup with three tabs: world ranking, the player's nearby range and friends. Open runs
 * the base open and, in its success callback, loads the rank-page banner; meanwhile it shows a
 * loading text and calls ReqRankList, whose callback fills both grids, the player's own row and
 * the rank-gap tip and then applies tab visibility. rankTab picks the visible tab and goes back to
 * 1 on close. The banner is refreshed after a banner click and on two gift or banner events.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class GradingRankPopUp : GradingRankPopUpDetail
{
    /// <summary>
    /// Returns the UseBoxCollider and UseBlackMask flags combined by bitwise OR into one int.
    /// </summary>
    public override int BaseUISettingState
    {
        get
        {
            return (int)(BASE_UI_SETTING_STATE.UseBoxCollider | BASE_UI_SETTING_STATE.UseBlackMask);
        }
    }

    private const string rankItemPrefabPath = "Prefabs/UI/GradingRank/GradingRankUI";

    /// <summary>
    /// Passed to ReqRankList in Open.
    /// </summary>
    private const int MAX_SHOW_RANK_ITEM = 50;
    private const int MY_RANGE_RANK_NUM = 20;

    [SerializeField]
    private GradingRankItemUI m_kRankItem;
    [SerializeField]
    private GameObject normalMyselfRankGo;

    /// <summary>
    /// Selected tab: 1 world ranking, 2 my range, 3 friends; SetTabActive shows only the matching
    /// background and content.
    /// </summary>
    private int rankTab = 1;
    /// <summary>
    /// Controls whether the tips label shows; set to true when a ranking list is null or empty.
    /// </summary>
    private bool bShowOutOfNetTips = false;
    /// <summary>
    /// First banner config returned for the rank page, or null when none is returned.
    /// </summary>
    GiftBagServerConfig BannerGsc;

    #region 事件处理
    /// <summary>
    /// Caches the banner texture set in the scene before any config replaces it, so Close can
    /// restore it and Open can fall back to it.
    /// </summary>
    public override void Init()
    {
        base.Init();
        InitEvent();

        m_kCacheTexture = UITexture_AdBanner.mainTexture;
    }

    public void InitEvent()
    {
        AddUIClickEvent(UISprite_NormalTab.gameObject, OnTabChangeClick);
        AddUIClickEvent(UISprite_MyTab.gameObject, OnTabChangeClick);
        AddUIClickEvent(UISprite_FriendTab.gameObject, OnTabChangeClick);
        AddUIClickEvent(UISprite_CloseButton.gameObject, OnCloseBtnClick);

        AddUIClickEvent(UISprite_AdBannerBtn.gameObject, OnAdBannerBtnClick);

        // Both events refresh the banner through the same handler.
        EventDispatcher.GameWorld.Regist("UPDATE_GIFT_SHOP", OnUpdateBanner);
        EventDispatcher.GameWorld.Regist("UPDATE_SHOP_BANNER", OnUpdateBanner);
    }

    /// <summary>
    /// Maps the clicked object to a tab number and logs the click for tracking; an object matching
    /// no tab leaves rankTab unchanged, and SetTabActive runs either way.
    /// </summary>
    void OnTabChangeClick(GameObject go)
    {
        if (go == this.UIButton_NormalTab.gameObject)
        {
            rankTab = 1;
            DsTrack.Click(DlogSceneName.Rank, DlogButtonName.OnClickWorldRank);
        }
        else
        if (go == this.UIButton_MyTab.gameObject)
        {
            rankTab = 2;
            DsTrack.Click(DlogSceneName.Rank, DlogButtonName.OnClickMyRank);
        }
        else
        if (go == this.UIButton_FriendTab.gameObject)
        {
            rankTab = 3;
            DsTrack.Click(DlogSceneName.Rank, DlogButtonName.OnClickFriendRank);
        }
        SetTabActive();
    }

    public void OnCloseBtnClick(GameObject go)
    {
        NormalClose();
    }

    /// <summary>
    /// Starts the rank-page banner purchase, logs the click, then re-reads the banner config to
    /// update its buttons.
    /// </summary>
    private void OnAdBannerBtnClick(GameObject go)
    {
        GiftBagMgr.Instance.BuyGiftBagByBanner(eGiftBagInWindows.RankPage, 0);
        DsTrack.Click(DlogSceneName.Rank, DlogButtonName.OnClickRankBanner);
        OnUpdateBanner();
    }
    #endregion


    /// <summary>
    /// Back to the world tab, so the next open starts there once SetTabActive runs in the ranking
    /// callback.
    /// </summary>
    protected override void NormalClose()
    {
        base.NormalClose();
        rankTab = 1;
    }

    private void SetTabActive()
    {
        // For rankTab 1, 2 or 3 exactly one tab's background and content are active; any other
        // value hides all three.
        NGUITools.SetActive(UISprite_NormalTabBg.gameObject.gameObject, rankTab == 1);
        NGUITools.SetActive(UIPanel_RankItemTrans.gameObject, rankTab == 1);

        NGUITools.SetActive(UISprite_MyTabBg.gameObject.gameObject, rankTab == 2);
        NGUITools.SetActive(UIPanel_MyRankInfo.gameObject, rankTab == 2);

        NGUITools.SetActive(UISprite_FriendTabBg.gameObject.gameObject, rankTab == 3);
        NGUITools.SetActive(UILabel_FriendTips.gameObject, rankTab == 3);

        // The tips label never shows on the friends tab, which has its own FriendTips label.
        NGUITools.SetActive(UILabel_Tips.gameObject, bShowOutOfNetTips && rankTab != 3);
    }


    #region Open & Close

    Texture m_kCacheTexture;
    public override void Close(bool bShowCloseAnimation, Action kOnCloseSuccess)
    {
        // Puts the scene's banner texture back before Resources.UnloadUnusedAssets runs, so the
        // swapped-in banner texture is no longer referenced by this widget.
        UITexture_AdBanner.mainTexture = m_kCacheTexture;
        Resources.UnloadUnusedAssets();
        base.Close(bShowCloseAnimation, kOnCloseSuccess);
    }

    public override void Open(bool bShowOpenAnimation, Action kOnOpenSuccess)
    {
        // The banner is set up only inside the base open's success callback, and kOnOpenSuccess
        // runs after it.
        base.Open(bShowOpenAnimation, () =>
        {
            var r = GiftBagMgr.Instance.InitBanner(eGiftBagInWindows.RankPage);
            // Only the first config is used; a null or empty array counts as no banner.
            BannerGsc = (r != null && r.Length > 0) ? r[0] : null;
            if (BannerGsc != null)
            {
                Texture2D _tTexture = BannerGsc.GetBannerTexture;
                // Falls back to the cached scene texture when the config has no texture.
                UITexture_AdBanner.mainTexture = (_tTexture != null ? _tTexture : m_kCacheTexture);
                OnUpdateBanner();
            }
            else
            {
                Debug.LogError("BannerGSC is null");
                // With no banner config, both the active and the grey banner buttons are hidden.
                NGUITools.SetActive(UIButton_AdBannerBtn.gameObject, false);
                NGUITools.SetActive(UISprite_AdBannerBtnGray.gameObject, false);
            }

            if (kOnOpenSuccess != null)
            {
                kOnOpenSuccess();
            }
        });

        UILabel_Tips.text = "正在读取排行信息";

        // 先显示界面再请求排行榜信息 (时间有点久)
        RankNetwork.s_Instance.ReqRankList(0,
             MAX_SHOW_RANK_ITEM, 1, (haveNet) =>
            {
                // The label gets this text every time the callback runs; it is seen only when
                // bShowOutOfNetTips ends up true in SetTabActive.
                UILabel_Tips.text = "网络丢失，排行榜跑到异次元去了~~";
                
                InitNormalGrid();
                InitMyselfNormalItem();

                // Runs after InitNormalGrid, so the range list decides the final
                // bShowOutOfNetTips; SetTabActive then applies it together with rankTab.
                InitMyRangeRank();

                SetTabActive();
            },
            true, true);       
    }

    /// <summary>
    /// Always returns null. Re-reads the rank-page banner, hides both banner buttons, and shows one
    /// again only when the banner texture is ready and the description is not empty.
    /// </summary>
    private System.Object OnUpdateBanner(params System.Object[] objs)
    {
       
        var r = GiftBagMgr.Instance.InitBanner(eGiftBagInWindows.RankPage);
        BannerGsc = (r != null && r.Length > 0) ? r[0] : null;
        if (BannerGsc == null)  return null;
    
        NGUITools.SetActive(UIButton_AdBannerBtn.gameObject, false);
        NGUITools.SetActive(UISprite_AdBannerBtnGray.gameObject, false);

        if (BannerGsc != null && BannerGsc.IsBannerTextureReady && BannerGsc.descr != null)
        {
            string str = BannerGsc.descr;
            if (str != string.Empty)
            {
                // A description equal to one of the two bought or claimed texts shows the grey
                // button; any other non-empty text shows the active button, and both labels get
                // the same text.
                bool bHaveBought = str == "已购买" || str == "已领取";
                NGUITools.SetActive(UISprite_AdBannerBtnGray.gameObject, bHaveBought ? true : false);
                NGUITools.SetActive(UIButton_AdBannerBtn.gameObject, bHaveBought ? false : true);
                UILabel_LabelGray.text = str;
                UILabel_AdBannerBtnLab.text = str;
            }
        }
        return null;
    }
     
    #endregion

    #region 排行榜之自己的排名

    /// <summary>
    /// Looks in the range list for the entry one rank above the player and shows the score gap to
    /// it, e.g. rank 12 with 850 points and rank 11 with 900 gives 50. If several entries match,
    /// the last one is used. With no match, or a matching score of 0, the tip is cleared; a rank-1
    /// player looks for rank 0 and gets no tip unless the list holds such an entry.
    /// </summary>
    private void InitMyRangeRank()
    {
        int myRankLeftScore = 0;
        int myRank = RankDataMgr.s_Instance.MyRankData.rank;

        int myRankUpIdx = myRank - 1;

        for (int i = 0; i < RankDataMgr.s_Instance.MyRangeRankList.Count; i++)
        {
            if (myRankUpIdx == RankDataMgr.s_Instance.MyRangeRankList[i].rank)
            {
                myRankLeftScore = RankDataMgr.s_Instance.MyRangeRankList[i].score;
            }
        }

        if (myRankLeftScore != 0)
        {
            // Mathf.Abs keeps the gap positive whichever score is larger.
            UILabel_MyInfoTips.text = "还差 [FFE153]" +
                   Mathf.Abs(myRankLeftScore - RankDataMgr.s_Instance.MyRankData.score) +
                   "[FFFFFF] 分就可以超越前一名玩家了!";
        }
        else
        {
            UILabel_MyInfoTips.text = "";
        }

        // The grid gets the range entry count and UpdateMyGridItems as its row-fill callback.
        DrarolixTableGrid_MyGrid.SetGrid(RankDataMgr.s_Instance.MyRangeRankList.Count, UpdateMyGridItems);

        bShowOutOfNetTips = RankDataMgr.s_Instance.MyRangeRankList == null || RankDataMgr.s_Instance.MyRangeRankList.Count <= 0;

        NGUITools.SetActive(DrarolixTableGrid_MyGrid.gameObject, true);
    }

    /// <summary>
    /// Shows the fixed own-row object and fills it from MyRankData with the local nickname; the
    /// final true is the flag the grid rows set only when a row's rank equals the player's.
    /// </summary>
    private void InitMyselfNormalItem()
    {
        GradingRankItemUI myRankItem = null;
        if (normalMyselfRankGo != null)
        {
            NGUITools.SetActive(normalMyselfRankGo.gameObject, true);
            myRankItem = normalMyselfRankGo.GetComponent<GradingRankItemUI>();
        }

        RankData kRankData = RankDataMgr.s_Instance.MyRankData;
        if (myRankItem != null && kRankData != null)
        {
            myRankItem.SetRankItem(kRankData.score.ToString(), UserInfoManager.NickName.ToString(),
                kRankData.rank, kRankData.role, kRankData.enlarge, true);
        }
    }

    #endregion

    #region 排行榜之世界排行

    /// <summary>
    /// The grid gets the world entry count and UpdateTableGridItems as its row-fill callback.
    /// </summary>
    private void InitNormalGrid()
    {
        DrarolixTableGrid_NormalGrid.SetGrid(RankDataMgr.s_Instance.NormalRankDataList.Count, UpdateTableGridItems);
        bShowOutOfNetTips = RankDataMgr.s_Instance.NormalRankDataList == null || 
            RankDataMgr.s_Instance.NormalRankDataList.Count <= 0;

        NGUITools.SetActive(DrarolixTableGrid_NormalGrid.gameObject, true);
    }

    /// <summary>
    /// Fills each row t[j] with the entry at start + j and hides rows past the end of the list,
    /// e.g. start 10 with three rows and 11 entries fills entry 10 and hides the other two. The
    /// last argument is true only when the entry's rank equals MyRankData.rank.
    /// </summary>
    private void UpdateTableGridItems(DrarolixDragItem[] t, int start, int end)
    {
        List<RankData> mRankDataList = RankDataMgr.s_Instance.NormalRankDataList;

        for (int j = 0; j < t.Length; ++j)
        {
            int idx = start + j;
            if (idx < mRankDataList.Count)
            {
                RankData rankData = mRankDataList[idx];

                GradingRankItemUI kRankItem = t[j].GetComponent<GradingRankItemUI>();
                kRankItem.SetRankItem(rankData.score.ToString(), rankData.nick, rankData.rank, rankData.role,
                    rankData.enlarge, RankDataMgr.s_Instance.MyRankData.rank.Equals(rankData.rank));

                t[j].gameObject.SetActive(true);
            }
            else
            {
                t[j].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Same fill rule as UpdateTableGridItems, applied to MyRangeRankList.
    /// </summary>
    private void UpdateMyGridItems(DrarolixDragItem[] t, int start, int end)
    {
        List<RankData> mRankDataList = RankDataMgr.s_Instance.MyRangeRankList;

        for (int j = 0; j < t.Length; ++j)
        {
            int idx = start + j;
            if (idx < mRankDataList.Count)
            {
                RankData rankData = mRankDataList[idx];

                GradingRankItemUI kRankItem = t[j].GetComponent<GradingRankItemUI>();
                kRankItem.SetRankItem(rankData.score.ToString(), rankData.nick, rankData.rank, rankData.role,
                   rankData.enlarge, RankDataMgr.s_Instance.MyRankData.rank.Equals(rankData.rank));

                t[j].gameObject.SetActive(true);
            }
            else
            {
                t[j].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Returns the entry at list position rankId, not the entry whose rank field equals it;
    /// positions out of range, negatives included, give null.
    /// </summary>
    private RankData GetNormalDataByRank(int rankId)
    {
        List<RankData> mRankDataList = RankDataMgr.s_Instance.NormalRankDataList;
        if (rankId < mRankDataList.Count && rankId >= 0)
        {
            return mRankDataList[rankId];
        }
        return null;
    }

    /// <summary>
    /// Same lookup by list position as GetNormalDataByRank, applied to MyRangeRankList.
    /// </summary>
    private RankData GetMyRangeRankDataByRank(int rankId)
    {
        List<RankData> mRankDataList = RankDataMgr.s_Instance.MyRangeRankList;
        if (rankId < mRankDataList.Count && rankId >= 0)
        {
            return mRankDataList[rankId];
        }
        return null;
    }

    #endregion
}
