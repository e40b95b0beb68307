/*
 * Drives the lottery page: it fills the award grid with LotteryItem cells for the current pool,
 * shows the ticket count and buy button, and wires the close, buy and preview buttons. Init
 * creates a fresh pool through LotteryMgr.GenerateAwardPoolList, while Open only redraws the
 * existing pool. The UPDATE_LOTTERY_PAGE event regenerates the pool and resets the roller, and
 * UPDATE_TICKET_NUM, sent after a ticket purchase, refreshes the ticket label. Clicks are ignored
 * while the roller spins, and both events are unregistered in OnDestroy.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LotteryPage : LotteryPageDetail
{
    private const string LOT_ITEM_PREFAB_PATH = "Prefabs/UI/Lottery/LotteryItem";

    public LotteryRoller mLotteryRoller;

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
        mLotteryRoller.Init();
        InitAwardPanel(true);
        InitEvent();
    }

    public override void Open(bool bShowOpenAnimation, Action kOnOpenSuccess)
    {
        base.Open(bShowOpenAnimation, kOnOpenSuccess);
        InitAwardPanel(false);//update once to avoid SignalRule.
        mLotteryRoller.OnOpen();
        DsTrack.Click(DlogSceneName.Lottery, DlogButtonName.OnClickLottery, string.Empty);
    }

    private void InitEvent()
    {
        UIEventListener.Get(UISprite_CloseButton.gameObject).onClick = OnCloseBtnClick;
        UIEventListener.Get(UISprite_ShopItemButton.gameObject).onClick = OnClickBuyTicketClick;
        UIEventListener.Get(UISprite_AwardShowButton.gameObject).onClick = OnClickShowAwardClick;
        EventDispatcher.GameWorld.Regist("UPDATE_LOTTERY_PAGE", UpdateLotteryPage);
        EventDispatcher.GameWorld.Regist("UPDATE_TICKET_NUM", UpdateTicketNum);
    }

    private object UpdateLotteryPage(params object[] objs)
    {
        InitAwardPanel(true);
        mLotteryRoller.OnOpen();
        return null;
    }

    private object UpdateTicketNum(params object[] objs)
    {
        UILabel_TicketNum.text = PlayerItemManager.getItemNumById(ItemUtil.GetItemByType(PLAYER_ITEM_TYPE.Ticket).ID).ToString();

        return null;
    }

    /// <summary>
    /// isNew true draws a new pool and false reuses the current one. Grid children are reused by
    /// position, and a cell is created from the prefab only where a child is missing. Every cell is
    /// shown without the diamond-conversion look.
    /// </summary>
    private void InitAwardGrid(bool isNew)
    {
        UnityEngine.Object kPrefab = Resources.Load(LOT_ITEM_PREFAB_PATH, typeof(UnityEngine.GameObject));
        GameObject lotPrefab = kPrefab as GameObject;

        List<int> tLotteryIDList = isNew ? ISingleton<LotteryMgr>.Instance.GenerateAwardPoolList() : ISingleton<LotteryMgr>.Instance.GetAwardPoolList();
        Cfg_LotteryConfig tLotConfig = null;

        if (tLotteryIDList == null)
        {
            Debug.LogError("LotteryPage： mLotteryIDList == null)");
        }
        for (int i = 0; i < tLotteryIDList.Count; i++)
        {
            //读取大轮盘信息，按照ID进行索引奖品
            if (ConfigData.Instance.LotteryConfigDic.ContainsKey(tLotteryIDList[i]))
            {
                tLotConfig = ConfigData.Instance.LotteryConfigDic[tLotteryIDList[i]];
                if (tLotConfig != null)
                {
                    LotteryItem tLotteryItem;
                    if (UIGrid_AwardGrid.GetChild(i) != null)
                    {
                        tLotteryItem = UIGrid_AwardGrid.GetChild(i).GetComponent<LotteryItem>();
                    }
                    else
                    {
                        GameObject go = NGUITools.AddChild(UIGrid_AwardGrid.gameObject, lotPrefab);
                        tLotteryItem = go.GetComponent<LotteryItem>();
                    }
                    if (tLotteryItem != null)
                    {
                        tLotteryItem.Init(tLotConfig, false);
                    }
                    else
                    {
                        Debug.LogError("LotteryPage ：lotteryItem == null");
                    }
                }
                else
                {
                    Debug.LogError("LotteryPage ：mLotConfig == null");
                }
            }
            else
            {
                Debug.LogError("LotteryPage：LotteryConfigDic.ContainsKey(mLotteryIDList[i]).");
            }
        }
    }

    private void InitAwardPanel(bool isNew)
    {
        //用isNew设置需要重新生成奖品池，并获得奖品List . 否则只读取ID list.
        InitAwardGrid(isNew);
        UILabel_TicketNum.text = PlayerItemManager.getItemNumById(ItemUtil.GetItemByType(PLAYER_ITEM_TYPE.Ticket).ID).ToString();

        string buyButtonStr = LotteryMgr.m_buyButtonStr;
        UILabel_ShopItemCostLab.text = !string.IsNullOrEmpty(buyButtonStr) ? buyButtonStr : "购买";
        // The button is 132 wide for labels up to two characters and grows 17 per extra character;
        // a four-character label gives 132 + 2 × 17 = 166.
        UISprite_ShopItemButton.width = !string.IsNullOrEmpty(buyButtonStr) ? 132 + (buyButtonStr.Length <= 2 ? 0 : ((buyButtonStr.Length - 2) * 17)) : 132;
    }

    private void OnClickShowAwardClick(GameObject go)
    {
        if (!mLotteryRoller.bRolling)
        {
            DsTrack.Click(DlogSceneName.Lottery, DlogButtonName.LotteryAwardView, string.Empty);
            UIManager.Pop(UIPop.LotteryAwardPreviewPopUp);
        }
    }

    /// <summary>
    /// The page's buy button always buys the three-ticket product, which uses the second-confirm
    /// check rather than the server flag.
    /// </summary>
    private void OnClickBuyTicketClick(GameObject go)
    {
        if (!mLotteryRoller.bRolling)
        {
            ISingleton<LotteryMgr>.Instance.PurchaseThreeTicket();
        }
    }

    private void OnCloseBtnClick(GameObject go)
    {
        if (!mLotteryRoller.bRolling)
        {
            OnEscape();
            UIManager.OpenPrePage();
        }
    }

    private void OnDestroy()
    {
        EventDispatcher.GameWorld.UnRegist("UPDATE_LOTTERY_PAGE", UpdateLotteryPage);
        EventDispatcher.GameWorld.UnRegist("UPDATE_TICKET_NUM", UpdateTicketNum);
    }
}
