/*
 * Shows a server-driven notice banner with a single action button whose behaviour comes from
 * NoticeManager. CanOpen must pass before the notice is shown. It rejects inactive, already-bought
 * or already-opened notices, and it assigns the cached banner texture. Open marks the notice as
 * opened and sizes the button's hot area. OnGoto then opens an activity page, starts an item
 * purchase, closes, or does nothing. After a successful item purchase, the shop entry is recorded
 * as bought in the saved gift-bag data. Close releases the banner texture once the close animation
 * ends.
 */
using UnityEngine;
using System;

public class NoticeDialogPopUp : BasePopUI
{
    public UITexture t_Bg;
    public UIButton b_Close;
    public UISprite s_Goto;
    public UIButton b_GoTo;
    public UILabel l_GotoLabel;
    public override void Init()
    {
        base.Init();
        AddUIClickEvent(b_GoTo.gameObject, OnGoto);
        AddUIClickEvent(b_Close.gameObject, NormalClose);
    }

    public override int BaseUISettingState
    {
        get
        {
            return BASE_UI_SETTING_STATE.UseBlackMask | BASE_UI_SETTING_STATE.UseBoxCollider;
        }
    }

    public override void Open(bool bShowOpenAnimation = true, Action kOnOpenSuccess = null)
    {
        base.Open(bShowOpenAnimation, kOnOpenSuccess);
        Animation goToAnim = b_GoTo.GetComponent<Animation>();
        if (goToAnim != null)
        {
            goToAnim.Play();
        }
        // When the hot area is on, the action button's collider grows to cover the banner.
        SetHotArea(NoticeManager.isOpenHotArea);
        l_GotoLabel.text = NoticeManager.buttonDesc;
        // A depth of 100 keeps the notice camera in front.
        CameraDepth = 100;
        // Once this flag is set, CanOpen returns false, so the notice is not shown again while the
        // flag stays set.
        NoticeManager.isOpened = true;
    }

    public void OnGoto()
    {
        switch(NoticeManager.noticeOperateType)
        {
            case NoticeOperateType.OpenActivity:
                OpenActivityPage();
                break;
            case NoticeOperateType.Item:
                // The notice closes before the purchase starts. PurchaseProductItemSuccess handles
                // the purchase result afterwards.
                NormalClose();
                OpenPuchaseThing(PurchaseProductItemSuccess);
                break;
            case NoticeOperateType.Close:
                NormalClose();
                break;
            case NoticeOperateType.NoResponse:
                // NoResponse leaves the notice open and does nothing.
                break;
        }
    }

    private void SetHotArea(bool isOpen)
    {
        BoxCollider hotArea = b_GoTo.GetComponent<BoxCollider>();
        if(isOpen)
        {
            // With the hot area on, the collider becomes 536 by 793.69 and is shifted up by 320.5,
            // so taps over the banner count as the button. With it off, the collider matches the
            // 209 by 62 button.
            hotArea.center = new Vector3(0, 320.5f, 0);
            hotArea.size = new Vector3(536, 793.69f, 0);
        }
        else
        {
            hotArea.center = new Vector3(0, 0, 0);
            hotArea.size = new Vector3(209, 62, 0);
        }
    }

    /// <summary>
    /// 打开自营的活动
    /// </summary>
    public void OpenActivityPage()
    {
        // The lottery and exchange pages open only while their activity is running and this is not
        // a new game. Otherwise a dialog says the activity has not started. The character, shop
        // and pet pages open without checks.
        bool isNewGame = NewGuideSaveData.IsNewGame;
        switch (NoticeManager.noticeOpenActivityType)
        {
            case NoticeOpenActivityType.LotteryPage:
                if (LotteryMgr.Activitying && !isNewGame)
                {
                    UIManager.Open(UIPage.LotteryPage);
                }
                else
                {
                    DialogPage.Show(DialogState.Yes, "抽奖活动还未开启", "提示");
                }
                break;
            case NoticeOpenActivityType.CollectExchangePopUp:
                if (CollectExchangeNet.Activitying && !isNewGame)
                {
                    UIManager.Pop(UIPop.CollectExchangePopUp);
                }
                else
                {
                    DialogPage.Show(DialogState.Yes, "话费兑换活动还未开启", "提示");
                }
                break;
            case NoticeOpenActivityType.CharacterPage:
                UIManager.Open(UIPage.NewCharacterPage);
                break;
            case NoticeOpenActivityType.NewShopPage:
                UIManager.Open(UIPage.ShopPage);
                break;
            case NoticeOpenActivityType.NewPetPage:
                UIManager.Open(UIPage.PetPage);
                break;
        }
    }

    public void OpenPuchaseThing(Action<bool> callBack)
    {
        // int.Parse throws if ProductId is not an integer. The shop lookup returns null when no
        // shop entry's CostId matches.
        Cfg_ShopConfig shopCfg = NoticeMessageData.Instance.FindShopIdAsProductId(int.Parse(NoticeManager.ProductId));
        Cfg_ProductInfoConfig productCfg = Cfg_ProductInfoConfig.GetProductInfoById(int.Parse(NoticeManager.ProductId));
        string rewardList = "";
        if (shopCfg != null)
        {
            rewardList = "是否花费" + productCfg.CostPrice + "元购买" + shopCfg.ShopName + ",";
            if(string.IsNullOrEmpty(shopCfg.ShopDescrption))
            {
                rewardList += "可以获得：\n";
                var listReward = GiftBagMgr.Instance.GetProductRewardFromNet(productCfg.ID);
                for (int i = 0; i < listReward.Count; i++)
                {
                    Cfg_ItemConfig temp = Cfg_ItemConfig.GetItemConfigById(listReward[i].Key);
                    rewardList += temp.ItemName + "x" + listReward[i].Value + "\n";
                }
            }
            else
            {
                rewardList += shopCfg.ShopDescrption;
            }
        }
        // actPurchase receives the purchase result. It grants rewards only on success, and it
        // passes the result to callBack in both cases.
        Action<bool> actPurchase = (bool obj) =>
        {
            if (obj)
            {
                var itemList = GiftBagMgr.Instance.GetProductRewardFromNet(productCfg.ID);
                //选择弹出的提示
                bool isPopRevive = false;
                bool isPopDoubleCoin = false;
                //由于特权或者双倍金币不会弹出打开界面，所以弹出提示
                for(int i = 0; i < itemList.Count; i++)
                {
                    Cfg_ItemConfig cfg = Cfg_ItemConfig.GetItemConfigById(itemList[i].Key);
                    if(cfg != null && cfg.ItemType == PLAYER_ITEM_TYPE.RebornPrivilege)
                    {
                        isPopRevive = true;
                    }
                    else if(cfg != null && cfg.ItemType == PLAYER_ITEM_TYPE.DoubleCoin)
                    {
                        isPopDoubleCoin = true;
                    }
                }

                // When both are present, only the rebirth-privilege dialog is shown.
                if(isPopRevive)
                {
                    DialogPage.Show(DialogState.Yes, "恭喜你获得了重生特权，快到游戏中试试吧~", "提示");
                }
                else if(isPopDoubleCoin)
                {
                    DialogPage.Show(DialogState.Yes, "恭喜你获得了双倍金币，快到游戏中试试吧~", "提示");
                }

                // The last argument is true only when neither dialog was shown.
                PlayerItemManager.AddItemsByRewardList(itemList, FlowReason.NoticePurchase, !isPopRevive && !isPopDoubleCoin);
            }

            if (callBack != null)
                callBack(obj);
        };

        // The cost is logged before the purchase starts, rounded up and negated. For example, a
        // CostPrice of 6.5 is logged as -7.
        DsTrack.MyMoneyFlow(0, -Mathf.CeilToInt(productCfg.CostPrice), FlowReason.NoticePurchase, 99);
        // Whether a second confirmation appears depends on the EBuyGift confirm setting.
        PurchaseUtil.PurchaseProduct(productCfg, actPurchase, "", COMMERCIAL_BUY_SCENE.None, SecondComfirmMgr.ShouldShowConfirmDialogByType(SecondConfirmType.EBuyGift));
    }

    private void PurchaseProductItemSuccess(bool success)
    {
        if (success)
        {
            Cfg_ShopConfig shopCfg = NoticeMessageData.Instance.FindShopIdAsProductId(int.Parse(NoticeManager.ProductId));
            //已经购买了的产品，需要保存到保存数据里
            if (shopCfg != null)
            {
                // The shop ID is added to the saved bought list and saved at once. Nothing is
                // recorded if no shop entry matches the product.
                GDM.getSaveAbleData<GiftBagSaveData>().AlreadyBuyGiftBagIDList.Add(shopCfg.ID);
                GDM.Save(SAVE_DATA_TYPE.GiftBagSaveData);
                DsTrack.Click(DlogSceneName.ShopPageBuyItemSuccess, shopCfg.ID.ToString());
            }
        }
    }

    public bool CanOpen()
    {
        // These three cases return false without closing. The texture checks below also call
        // NormalClose before returning false. Only when every check passes is the banner assigned.
        if (!NoticeManager.Activitying || hasBoughtProduct() || NoticeManager.isOpened)
        {
            return false;
        }
        if(!NoticeMessageData.Instance.IsBackgroundTextureReady)
        {
            NormalClose();
            return false;
        }
        Texture2D tex = NoticeMessageData.Instance.GetBannerTexture;
        if(tex == null)
        {
            NormalClose();
            return false;
        }
        t_Bg.mainTexture = tex;
        return true;
    }

    private bool hasBoughtProduct()
    {
        // Only Item notices can count as already bought.
        if (NoticeManager.noticeOperateType == NoticeOperateType.Item)
        {
            Cfg_ShopConfig shopCfg = NoticeMessageData.Instance.FindShopIdAsProductId(int.Parse(NoticeManager.ProductId));
            //礼包类型已经买过了 不再弹出
            if (shopCfg != null && ShopUtil.HasBoughtedGift(shopCfg))
            {
                return true;
            }
        }
        return false;
    }

    public override void Close(bool bShowCloseAnimation = true, System.Action kOnCloseSuccess = null)
    {
        // The cleanup runs after the close animation. Clearing the texture before
        // UnloadUnusedAssets drops the popup's reference to the banner, so Unity can release it.
        base.Close(bShowCloseAnimation, () =>
            {
                UIShowOrderManager.Instance.SetOrderType(UIOrderType.Notice);
                t_Bg.mainTexture = null;
                Resources.UnloadUnusedAssets();
                if (kOnCloseSuccess != null) kOnCloseSuccess();
            });
    }
}
