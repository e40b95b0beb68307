/*
 * Popup for a limited flash sale. On Open it has FlashSaleMgr either generate fresh data or load
 * stored data, then fills the session, price, description and reward slots and starts a
 * remaining-count display. Buying goes through OpenPuchaseThing, whose wrapped callback grants the
 * prizes plus two fixed extra items before PurchaseProductItemSuccess marks the sale bought,
 * closes the page and refreshes the main page. Close writes the manager's current time and the
 * remaining count into ActivitySaveData and saves it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FlashSalePopUp : BasePopUI
{
    public UIButton b_close;
    public UIButton b_GotoBuy;
    public UILabel l_left;
    public UILabel l_originPrice;
    public UILabel l_session;
    public UILabel l_buyDesc;
    public UIGrid grid_item;

    // sprite
    public UISprite[] s_itemICon = new UISprite[3];

    // Label
    public UILabel[] l_itemNameAndNumber = new UILabel[3];
    public FlashSaleCountLeft leftCountMono;

    private int curSession;
    private static Action cachedCallback;
    List<KeyValuePair<int, int>> prizeList = new List<KeyValuePair<int, int>>();

    public override void Init()
    {
        base.Init();
        AddUIClickEvent(b_GotoBuy.gameObject, OnGotoBuy);
        AddUIClickEvent(b_close.gameObject, NormalClose);
    }

    public void OnGotoBuy()
    {
        OpenPuchaseThing(PurchaseProductItemSuccess);
    }

    /// <summary>
    /// Flags are combined with bitwise OR so the popup gets both a black mask and a box collider.
    /// </summary>
    public override int BaseUISettingState
    {
        get
        {
            return (BASE_UI_SETTING_STATE.UseBlackMask |
                    BASE_UI_SETTING_STATE.UseBoxCollider);
        }
    }

    public override void Open(bool bShowOpenAnimation, Action kOnOpenSuccess)
    {
        // The caller's kOnOpenSuccess is replaced by an empty delegate, so it is not invoked from
        // this method.
        base.Open(bShowOpenAnimation, delegate () { });

        // A new sale id regenerates the UI data and otherwise stored data is loaded; curSession,
        // the price and prizeList below come from whichever branch ran.
        if (FlashSaleMgr.Instance.IsNewFlashSaleId)
        {
            FlashSaleMgr.Instance.GenerateUIData();
        }
        else
        {
            FlashSaleMgr.Instance.LoadData();
        }

        curSession = FlashSaleMgr.Instance.curSession;
        // Each coloured segment is wrapped in an NGUI colour tag, [RRGGBBAA]...[-].
        l_session.text = "[006FAFFF]您正在参与[-][FD6601FF]第*" + curSession + "场[-][006FAFFF]抢购活动[-]";
        // [s]...[/s] is NGUI strikethrough markup, used for the original price.
        l_originPrice.text = "[s]原价:" + FlashSaleMgr.Instance.originPrice + "元[/s]";
        l_buyDesc.text = FlashSaleMgr.Instance.flashButtonDesc;

        // 奖励列表
        List<KeyValuePair<int, int>> all = FlashSaleMgr.Instance.prizeList;

        Cfg_ItemConfig itemCfg;
        KeyValuePair<int, int> rewardInfo;
        // Each prize fills the slot at the same index in the three-element icon and label arrays,
        // so prizeList must hold at most three entries.
        for (int i = 0; i < all.Count; i++)
        {
            rewardInfo = all[i];
            itemCfg = PlayerItemManager.getItemConfigById(rewardInfo.Key);
            s_itemICon[i].spriteName = itemCfg.ItemIcon;
            // For example, a config name "Coin-Big" with value 5 becomes "CoinX5".
            l_itemNameAndNumber[i].text = ItemNameConvert(itemCfg.ItemName) + "X" + rewardInfo.Value;
        }

        // A positive count starts the countdown display, whose callback disables buying once it
        // reports finished; zero or less disables buying at once and stops the counter.
        int lastCount = FlashSaleMgr.Instance.LeftCount;
        if (lastCount > 0)
        {
            leftCountMono.Init(lastCount, l_left, (bool isFinish) =>
            {
                if (isFinish)
                {
                    FinishLeftCount();
                }
            });
        }
        else
        {
            FinishLeftCount();
            leftCountMono.Stop();
        }

        SetHotArea(FlashSaleMgr.Instance.isOpenHotArea);
    }

    /// <summary>
    /// Keeps only the text before the first '-'; a name with no '-' is returned whole.
    /// </summary>
    public string ItemNameConvert(string configItemName)
    {
        string[] strArr = configItemName.Split('-');
        return strArr[0];
    }

    /// <summary>
    /// Locks the buy button and shows the sold-out text; l_left is written only if it is assigned.
    /// </summary>
    public void FinishLeftCount()
    {
        b_GotoBuy.isEnabled = false;
        l_buyDesc.text = "已被抢购完毕";
        if (l_left != null)
        {
            l_left.text = "剩余件数:0件";
        }
    }

    public override void Close(bool bShowCloseAnimation, Action kOnCloseSuccess)
    {
        base.Close(bShowCloseAnimation, kOnCloseSuccess);
        // Stores the current time and the counter's remaining count, then saves once after both
        // values are set.
        GDM.getSaveAbleData<ActivitySaveData>().lastServerTime = FlashSaleMgr.Instance.NowTime;
        GDM.getSaveAbleData<ActivitySaveData>().leftflashSaleCount = leftCountMono.GetCurLeftCount();
        GDM.getSaveAbleData<ActivitySaveData>().Save();
    }

    public void OpenPuchaseThing(Action<bool> callBack)
    {
        Cfg_ShopConfig shopCfg = NoticeMessageData.Instance.FindShopIdAsProductId(FlashSaleMgr.Instance.ProductId);
        Cfg_ProductInfoConfig productCfg = Cfg_ProductInfoConfig.GetProductInfoById(FlashSaleMgr.Instance.ProductId);
        // Runs after the purchase: on success it grants the rewards, then in every case forwards
        // the result to callBack.
        Action<bool> mCallback = (bool obj) =>
        {
            if (obj)
            {
                List<KeyValuePair<int, int>> rewardList = FlashSaleMgr.Instance.prizeList;
                // Two fixed item ids, each with count 10, are appended to the prize list before it
                // is granted.
                rewardList.Add(new KeyValuePair<int, int>(10013, 10));
                rewardList.Add(new KeyValuePair<int, int>(10017, 10));

                // The scan records whether any reward is a rebirth privilege or double coin; if
                // both appear, only the rebirth dialog is shown.
                bool hasReborn = false;
                bool hasDoubleCoin = false;
                for (int i = 0; i < rewardList.Count; i++)
                {
                    Cfg_ItemConfig itemConfig = Cfg_ItemConfig.GetItemConfigById(rewardList[i].Key);
                    if (itemConfig != null && itemConfig.ItemType == PLAYER_ITEM_TYPE.RebornPrivilege)
                    {
                        hasReborn = true;
                    }
                    else if (itemConfig != null && itemConfig.ItemType == PLAYER_ITEM_TYPE.DoubleCoin)
                    {
                        hasDoubleCoin = true;
                    }
                }

                if (hasReborn)
                {
                    DialogPage.Show(DialogState.Yes, "恭喜你获得了重生特权，快到游戏中试试吧~", "提示", null, "确定", "取消");
                }
                else if (hasDoubleCoin)
                {
                    DialogPage.Show(DialogState.Yes, "恭喜你获得了双倍金币，快到游戏中试试吧~", "提示", null, "确定", "取消");
                }

                // The generic reward dialog is requested only when neither special dialog was
                // shown, so the player sees at most one of them.
                PlayerItemManager.AddItemsByRewardList(rewardList, FlowReason.FlashSale, showGetRewardDialog: !hasReborn && !hasDoubleCoin);
            }

            if (callBack != null)
            {
                callBack(obj);
            }
        };
        // Logs the money flow with the price rounded up and negated, for example 5.5 becomes -6,
        // before the purchase starts.
        DsTrack.MyMoneyFlow(0, -Mathf.CeilToInt(productCfg.CostPrice), FlowReason.FlashSale, 99);

        // The second-confirm text is empty, and whether a confirm dialog appears depends on the
        // gift-purchase setting.
        PurchaseUtil.PurchaseProduct(productCfg, mCallback, secondConfirmTips : string.Empty, bShowSecondConfirm: SecondComfirmMgr.ShouldShowConfirmDialogByType(SecondConfirmType.EBuyGift));
    }

    /// <summary>
    /// Passed in as callBack from OnGotoBuy, so it runs after the reward grant inside mCallback.
    /// </summary>
    void PurchaseProductItemSuccess(bool success)
    {
        if (success)
        {
            // 关闭页面
            NormalClose();

            GDM.getSaveAbleData<ActivitySaveData>().isBuyFlashSale = true;
            GDM.getSaveAbleData<ActivitySaveData>().Save();

            // MainPage refreshes its flash-sale entry only when that page is active.
            if (UIManager.IsPageActive(UIPage.MainPage))
            {
                UIManager.Get<MainPage>(UIPage.MainPage).RefreshFlashSale();
            }

            Cfg_ShopConfig shopCfg = NoticeMessageData.Instance.FindShopIdAsProductId(FlashSaleMgr.Instance.ProductId);
            if (shopCfg != null)
            {
                DsTrack.Click(DlogSceneName.ShopPageBuyItemSuccess, shopCfg.ID.ToString(), string.Empty);
            }
        }
    }

    /// <summary>
    /// Switches the buy button's collider between a large area offset upward and a 279x82 box
    /// centred on the button, so with the hot area open, clicks well above the button still trigger
    /// the purchase.
    /// </summary>
    public void SetHotArea(bool isOpen)
    {
        BoxCollider boxCollider = b_GotoBuy.GetComponent<BoxCollider>();
        if (isOpen)
        {
            boxCollider.center = new Vector3(0, 349.4f, 0);
            boxCollider.size = new Vector3(668.9f, 968.57f, 0);
        }
        else
        {
            boxCollider.center = new Vector3(0f, 0f, 0f);
            boxCollider.size = new Vector3(279f, 82f, 0f);
        }
    }
}
