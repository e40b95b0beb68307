/*
 * Shows the result of a lottery draw as a popup with two pages: one for the drawn award with an
 * offer to buy all remaining awards, and one listing everything received after that purchase. Open
 * always starts on the single-award page, and a successful purchase callback from LotteryMgr
 * switches to the all-awards page with the list it returns. Both pages fill their item grids
 * through InitGrid, which reads the award pool from LotteryMgr and the configs from ConfigData.
 * Leaving through the confirm button or the exit dialog unpops the window and dispatches
 * UPDATE_LOTTERY_PAGE.
 */
using System;
using System.Collections.Generic;
using enums.webapi;
using UnityEngine;

public class LotteryAwardPopUp : LotteryAwardPopUpDetail
{
    //总界面物品预置体路径
    const string LOT_ITEM_PREFAB_PATH = @"Prefabs/UI/Lottery/LotteryItem";

    public GameObject mGetLotteryItem;

    //特效挂点
    [SerializeField]
    public Transform effectTrans;

    /// <summary>
    /// Set in Open from LotteryMgr.m_hotArea; when true, a click anywhere on the single-award page
    /// starts the buy-all purchase.
    /// </summary>
    private bool bHotSpot;
    /// <summary>
    /// True only while the single-award page is shown; cleared once the all-awards page opens, so
    /// later clicks anywhere do not start a second purchase.
    /// </summary>
    private bool bInTakeAwayPage;

    public override int BaseUISettingState
    {
        get
        {
            return BASE_UI_SETTING_STATE.UseBlackMask | BASE_UI_SETTING_STATE.UseBoxCollider;
        }
    }
    public override void Init()
    {
        base.Init();

        InitEvent();
    }
    void InitEvent()
    {
        AddUIClickEvent(UIButton_CloseButton.gameObject, OnCloseBtnClick);
        AddUIClickEvent(UISprite_AllTakeAwayBtn.gameObject, OnAllTakeAwayBtnClick);
        AddUIClickEvent(UISprite_ConfirmBtn.gameObject, OnConfirmBtnClick);
    }

    public override void OnClickAnyWhere(GameObject go)
    {
        base.OnClickAnyWhere(go);
        // Both flags must hold: hot-area mode is on and the buy-all offer is still on screen.
        if (bHotSpot && bInTakeAwayPage)
        {
            OnAllTakeAwayBtnClick(go);
        }
    }
    
    public override void Open(bool bShowOpenAnimation, Action kOnOpenSuccess)
    {
        base.Open(bShowOpenAnimation, kOnOpenSuccess);
        // The page is rebuilt on every open rather than in Init, so it reflects the latest draw
        // held by LotteryMgr.
        bHotSpot = LotteryMgr.m_hotArea == 1;
        UpdateGetOneAwardUI();

        SingletonOnAwake<AudioManager>.Instance.PlayGameEffectsMusic(Sound.sound_8_03);

        DsTrack.Click(DlogSceneName.Lottery, DlogButtonName.ShowBringAll);  
    }

    /// <summary>
    /// 更新一键领取界面
    /// </summary>
    void UpdateGetAllAwardUI(List<KeyValuePair<int, int>> list)
    {
        // Clearing this first stops OnClickAnyWhere from triggering another purchase once the
        // results are shown.
        bInTakeAwayPage = false;
        NGUITools.SetActive(UIPanel_GetOneAwardPanel.gameObject, false);
        NGUITools.SetActive(UIPanel_GetAllAwardPanel.gameObject, true);

        //初始化GRId 在一键领取界面的时候格子的exchange按钮需要显示
        InitGrid(UIGrid_GetAllGrid, UIGrid_GetAllGrid2, true, list);
    }

    /// <summary>
    ///  更新领取一个的界面
    /// </summary>
    void UpdateGetOneAwardUI()
    {
        bInTakeAwayPage = true;

        NGUITools.SetActive(UIPanel_GetOneAwardPanel.gameObject, true);
        NGUITools.SetActive(UIPanel_GetAllAwardPanel.gameObject, false);
        Cfg_ProductInfoConfig productInfo = Cfg_ProductInfoConfig.GetProductInfoById(40072);
        // Prefers the description string held by LotteryMgr; when it is null or empty, the tip is
        // built from the configured CostPrice of product 40072.
        UILabel_Tips2.text = !string.IsNullOrEmpty(LotteryMgr.m_packageDescStr) ? LotteryMgr.m_packageDescStr : "只需要" + productInfo.CostPrice + "元即可领取全部奖励";

        //Tips 购买界面的文本str 通过back data获取 数据不对就用本地的数据
        string productButtonContent = PriceDisplayMgr.GetProductButtonContent(40072);
        // When no price text is available for the product, the button falls back to the configured
        // CostPrice followed by the local purchase wording.
        if (string.IsNullOrEmpty(productButtonContent))
        {
            UILabel_AllTakeAwaryLab.text = productInfo.CostPrice + "元购买全部";
        }
        else 
        {
            UILabel_AllTakeAwaryLab.text = productButtonContent;
        }
      
        SingletonOnAwake<EffectControl>.Instance.CreateEffect(eEffectType.lunpangwuping_EF, effectTrans);

        // The tween component is enabled before PlayForward so it animates even if it was left
        // disabled.
        TweenScale_AllTakeAwayBtn.enabled = true;
        TweenScale_AllTakeAwayBtn.PlayForward();

        // Fills the other-award grids without exchange buttons and without a result list.
        InitGrid(UIGrid_GetOtherAwardGrid, UIGrid_GetOtherAwardGrid2, false);

        // The drawn item is shown in its own slot, because InitGrid leaves out the last drawn
        // index.
        if (mGetLotteryItem != null)
        {
            int lastIndex = ISingleton<LotteryMgr>.Instance.GetLastDrawLotteryIndex();
            int mGetLotteryID = ISingleton<LotteryMgr>.Instance.GetLotteryID(lastIndex);
            Cfg_LotteryConfig mGetLotConfig = (!ConfigData.Instance.LotteryConfigDic.ContainsKey(mGetLotteryID)) ? null : ConfigData.Instance.LotteryConfigDic[mGetLotteryID];
            LotteryItem mGetLotteryItemScirpt = mGetLotteryItem.GetComponent<LotteryItem>();
            if (mGetLotteryItemScirpt != null && mGetLotConfig != null)
            {
                // The second argument is true only when the draw result key is -1; the result pair
                // is passed through to the item unchanged.
                mGetLotteryItemScirpt.Init(mGetLotConfig, ISingleton<LotteryMgr>.Instance.itemResult.Key == -1, ISingleton<LotteryMgr>.Instance.itemResult);
            }
        }
    }

    /// <summary>
    /// 初始化物品
    /// </summary>
    void InitGrid(UIGrid grid1, UIGrid grid2, bool needExchange, List<KeyValuePair<int, int>> exchangeList = null)
    {
        // Counts only the items actually placed, so a skipped pool entry leaves no gap between
        // grid slots.
        int topItemNum = 0;
        int lastIndex = ISingleton<LotteryMgr>.Instance.GetLastDrawLotteryIndex();

        // The prefab is used only when a grid has no existing child at the target slot.
        GameObject LotterItemGo = Resources.Load(LOT_ITEM_PREFAB_PATH, typeof(GameObject)) as GameObject;
        List<int> mLotteryIDList = ISingleton<LotteryMgr>.Instance.GetAwardPoolList();
        Cfg_LotteryConfig mLotConfig = null;
        // With no award pool the method logs an error and returns, leaving both grids as they
        // were.
        if (mLotteryIDList == null)
        {
            Debug.LogError("LotteryAwardPopUp： mLotteryIDList == null)");
            return;
        }
        for (int i = 0; i < mLotteryIDList.Count; i++)
        {
            // The last drawn award is skipped here because UpdateGetOneAwardUI shows it
            // separately.
            if (lastIndex == i)
            {
                continue;
            }

            if (ConfigData.Instance.LotteryConfigDic.ContainsKey(mLotteryIDList[i]))
            {
                mLotConfig = ConfigData.Instance.LotteryConfigDic[mLotteryIDList[i]];

                if (mLotConfig != null)
                {
                    LotteryItem lotteryItem;
                    // The first four placed items go to grid1 and the rest to grid2. For example,
                    // with 8 pool entries and lastIndex 2, entries 0, 1, 3, 4 fill grid1 slots 0
                    // to 3 and entries 5, 6, 7 fill grid2 slots 0 to 2.
                    if (topItemNum < 4)
                    {
                        // An existing child at the slot is reused, so opening the popup again
                        // reinitialises the same items instead of adding more.
                        if (grid1.GetChild(topItemNum) != null)
                        {
                            lotteryItem = grid1.GetChild(topItemNum).GetComponent<LotteryItem>();
                        }
                        else
                        {
                            GameObject LotterItemClone = NGUITools.AddChild(grid1.gameObject, LotterItemGo);
                            lotteryItem = LotterItemClone.GetComponent<LotteryItem>();
                        }
                    }
                    else
                    {
                        // Subtracting 4 turns the running count into a grid2 slot index.
                        if (grid2.GetChild(topItemNum - 4) != null)
                        {
                            lotteryItem = grid2.GetChild(topItemNum - 4).GetComponent<LotteryItem>();
                        }
                        else
                        {
                            GameObject LotterItemClone2 = NGUITools.AddChild(grid2.gameObject, LotterItemGo);
                            lotteryItem = LotterItemClone2.GetComponent<LotteryItem>();
                        }
                    }
                    topItemNum += 1;

                    if (lotteryItem != null)
                    {
                        if (exchangeList != null)
                            lotteryItem.Init(mLotConfig, needExchange, exchangeList.Count <= i ? new KeyValuePair<int, int>(0, 0) : exchangeList[i]);
                        else
                            lotteryItem.Init(mLotConfig, needExchange);
                    }
                    else
                    {
                        Debug.LogError("LotteryAwardPopUp ：lotteryItem == null");
                    }
                }
                else
                {
                    Debug.LogError("LotteryAwardPopUp ：mLotConfig == null");
                }
            }
            else
            {
                Debug.LogError("LotteryAwardPopUp：LotteryConfigDic.ContainsKey(mLotteryIDList[i]).");
            }
        }

    }
    public void OnAllTakeAwayBtnClick(GameObject go)
    {
        DsTrack.Click(DlogSceneName.Lottery, DlogButtonName.ClickBringAll); 
        
        // The page changes only when the purchase reports success and returns a non-null list; on
        // failure the offer stays on screen.
        ISingleton<LotteryMgr>.Instance.PurchaseBringAllAward(delegate(bool obj, List<KeyValuePair<int, int>> list)
            {
                if (obj && list != null)
                {
                    DsTrack.Click(DlogSceneName.Lottery, DlogButtonName.ClickBringAllSuccess); 
                   
                    UpdateGetAllAwardUI(list);
                }
            });
    }

    public void OnConfirmBtnClick(GameObject go)
    {
        // The window is unpopped before the event goes out, so listeners refresh the lottery page
        // after this popup is gone.
        UIManager.UnPop(this);

        EventDispatcher.GameWorld.DispatchEvent("UPDATE_LOTTERY_PAGE");
    }

    public void OnCloseBtnClick(GameObject go)
    {
        DsTrack.Click(DlogSceneName.Lottery, DlogButtonName.ClickBringAllClose);

        // Answering No keeps the player in the popup and starts the buy-all purchase; answering
        // Yes closes without buying. The second button shows the product's price text, or a fixed
        // literal when none is available.
        DialogPage.Show(DialogState.Yes|DialogState.No, "你幸运地抽到了大奖，退出界面将会错过大奖，确定退出吗？", "幸运抽奖", delegate(bool bExit)
        {
            if (!bExit)
            {
                DsTrack.Click(DlogSceneName.Lottery, DlogButtonName.ClickBringAllCloseBuy);

                ISingleton<LotteryMgr>.Instance.PurchaseBringAllAward(delegate(bool obj, List<KeyValuePair<int, int>> list)
                {
                    if (obj && list != null)
                    {
                        UpdateGetAllAwardUI(list);

                        DsTrack.Click(DlogSceneName.Lottery, DlogButtonName.ClickBringAllCloseBuySuccess);
                    }
                });
            }
            else
            {
                DsTrack.Click(DlogSceneName.Lottery, DlogButtonName.ClickBringAllCloseOK);

                UIManager.UnPop(this);

                EventDispatcher.GameWorld.DispatchEvent("UPDATE_LOTTERY_PAGE");
            }
        }, "确定", !string.IsNullOrEmpty(PriceDisplayMgr.GetProductButtonContent(40072)) ? PriceDisplayMgr.GetProductButtonContent(40072) : "28元购买全部", false);
        
    }
}
