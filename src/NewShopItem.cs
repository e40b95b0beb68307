/*
 * Builds one shop row and handles buying it. Init looks up the product and reward config for the
 * row and decides whether the row is a gift bag. Init returns false for rows that must not be
 * shown, wires the buy button and draws the row through UpdateUI. ShouldShow further filters gift
 * bags by GiftBagMgr rules and by purchase history. A click either claims a member daily reward,
 * opens the gift bag popup or calls ShopUtil.PurchaseShopItem. On success the row records the
 * purchase, dispatches update events and redraws. Init must run first, because every other method
 * reads the fields it sets.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
public class NewShopItem : NewShopItemDetail
{
    [HideInInspector]
    public Cfg_ShopConfig shopConfig;
    [HideInInspector]
    Cfg_RewardConfig rewardConfig;

    [SerializeField]
    UIAtlas m_kItemAtlas;

    [SerializeField]
    UIAtlas m_kShopAtlas;
    /// <summary>
    /// Can stay null for non-RMB rows, which is why UpdateUI checks it before use. Gift bags are
    /// only flagged in the RMB branch, after this field has been taken from ProductInfoConfigDic.
    /// </summary>
    Cfg_ProductInfoConfig productConfig;

    /// <summary>
    /// True only for RMB rows whose ShopType is neither DiamondShop nor GoldShop. It decides which
    /// labels, icon source, purchase path and follow-up events the row uses.
    /// </summary>
    public bool isGiftBag;

    /// <summary>
    /// True when SkyNet reports a non-operator version. In that case a gift bag is kept only if the
    /// server has a config for its CostId.
    /// </summary>
    private bool bOnlyShowNetConfigGiftBag;

    /// <summary>
    /// A false return tells the caller to drop the row. This happens when an RMB CostId has no
    /// product, when the row is a PlayerFreeGiftBag, when the server-config filter rejects it, or
    /// when no reward config was found.
    /// </summary>
    public bool Init(Cfg_ShopConfig config)
    {
        base.Init();

        // Computed before the branches because the gift bag filter below reads it.
        bOnlyShowNetConfigGiftBag = !SkyNet.IsOperatorVersion();

        shopConfig = config;
        if (config.BuyCurrencyType == CurrencyType.RMB)
        {
            if (ConfigData.Instance.ProductInfoConfigDic.ContainsKey(config.CostId))
            {
                productConfig = ConfigData.Instance.ProductInfoConfigDic[config.CostId];
                // When the product exists but its RewardId is not in the reward table,
                // rewardConfig stays null and the check further down rejects the row.
                if (productConfig != null && ConfigData.Instance.RewardConfigDic.ContainsKey(productConfig.RewardId))
                {
                    rewardConfig = ConfigData.Instance.RewardConfigDic[productConfig.RewardId];
                }
            }
            else
            {
                return false;
            }
            // Among RMB items, only DiamondShop and GoldShop count as regular goods. Every other shop
            // type is treated as a gift bag.
            if (config.ShopType == SHOP_TYPE.DiamondShop || config.ShopType == SHOP_TYPE.GoldShop)
            {
                isGiftBag = false;
            }
            else
            {
                isGiftBag = true;
                // The row is rejected here even though isGiftBag was already set true.
                if (config.ShopType == SHOP_TYPE.PlayerFreeGiftBag)
                {
                    return false;
                }
                // For example, in a non-operator version with no server config for this CostId,
                // the row is dropped.
                if (bOnlyShowNetConfigGiftBag && GiftBagMgr.Instance.GetGiftBagServerConfigByID(config.CostId) == null)
                {
                    return false;
                }
            }
        }
        else
        {
            if (ConfigData.Instance.RewardConfigDic.ContainsKey(config.CostId))
            {
                rewardConfig = ConfigData.Instance.RewardConfigDic[config.CostId];
            }
            // TryGetValue leaves productConfig null when the key is absent. Such a row still shows
            // its currency price, just without a product name.
            ConfigData.Instance.ProductInfoConfigDic.TryGetValue(config.CostId, out productConfig);
        }

        // For example, a gold row whose CostId is missing from RewardConfigDic fails here even
        // when a product entry exists.
        if (rewardConfig == null)
        {
            Debug.LogError("Can't find rewardConfig in ShopItemUI");
            return false;
        }

        // Assigning onClick replaces any earlier handler instead of adding one, so calling Init
        // again does not stack clicks.
        UIEventListener.Get(UIButton_ShopItemButton.gameObject).onClick = OnBuyButtonClick;

        UpdateUI();

        return true;
    }

    /// <summary>
    /// Regular rows and member gift bags always show. Other gift bags show when GiftBagMgr allows
    /// them, unless they were already bought and are not repeatable: bought with bRepeat false
    /// hides the row, bought with bRepeat true keeps it.
    /// </summary>
    public bool ShouldShow()
    {
        if (isGiftBag)
        {
            if (shopConfig.ShopType == SHOP_TYPE.GoldMember || shopConfig.ShopType == SHOP_TYPE.DiamondMember)
            {
                return true;
            }
            else
            {
                return GiftBagMgr.Instance.ShouldShow(shopConfig) && !(GDM.getSaveAbleData<GiftBagSaveData>().AlreadyBuyGiftBagIDList.Contains(shopConfig.ID) && !shopConfig.bRepeat);
            }
        }
        return true;
    }

    /// <summary>
    /// Called from Init, after a successful purchase and after a member reward claim. It sets the
    /// cost label, icon and name, and toggles which widgets are visible.
    /// </summary>
    public void UpdateUI()
    {

        if (isGiftBag)
        {
            if (productConfig != null)
            {
                // Once the matching gift ID is in the purchase list, a member row shows its
                // daily-claim state instead of a price. bCanGet switches between the active button
                // and the gray one.
                if (shopConfig.ShopType == SHOP_TYPE.DiamondMember && GDM.getSaveAbleData<GiftBagSaveData>().AlreadyBuyGiftBagIDList.Contains(30034))
                {
                    bool bCanGet = MemberManager.Instance.CanGetMemberRewardToday(MemberManager.MEMBER_PRIVILEGE.sevenDaysReward);
                    UILabel_ShopItemCostLab.text = bCanGet ? "领取每日奖励" : "已领取";
                    NGUITools.SetActive(UISprite_ShopItemButton.gameObject, bCanGet ? true : false);
                    NGUITools.SetActive(UISprite_ShopItemButtonGray.gameObject, bCanGet ? false : true);
                }
                else if (shopConfig.ShopType == SHOP_TYPE.GoldMember && GDM.getSaveAbleData<GiftBagSaveData>().AlreadyBuyGiftBagIDList.Contains(30035))
                {
                    bool bCanGet = MemberManager.Instance.CanGetMemberRewardToday(MemberManager.MEMBER_PRIVILEGE.fourteenDaysReward);
                    UILabel_ShopItemCostLab.text = bCanGet ? "领取每日奖励" : "已领取";
                    NGUITools.SetActive(UISprite_ShopItemButton.gameObject, bCanGet ? true : false);
                    NGUITools.SetActive(UISprite_ShopItemButtonGray.gameObject, bCanGet ? false : true);
                }
                else
                {
                    // The label format depends on whether a second confirmation applies for this
                    // product. One form is the plain price plus a text suffix; the other is "￥"
                    // with fixed-point format, e.g. 6 becomes "￥6.00".
                    if (SecondComfirmMgr.ShouldShowConfirmDialogByCostId(productConfig.ID))
                    {
                        UILabel_ShopItemCostLab.text = productConfig.CostPrice + "元购买";
                    }
                    else
                    {
                        UILabel_ShopItemCostLab.text = "￥" + string.Format("{0:F}", productConfig.CostPrice);
                    }
                    // Sent on every redraw, so each refresh logs another show event. Regular RMB
                    // rows log the exposure scene instead.
                    DsTrack.MyCustomEventFlow(DlogSceneName.CommercialShowIcon.ToString(), COMMERCIAL_BUY_SCENE.Shop.ToString(), productConfig.ID.ToString(), productConfig.CostPrice.ToString());
                }
                UILabel_ShopItemNameLabel.text = shopConfig.ShopName;
                UILabel_ShopItemNameShadow.text = shopConfig.ShopName;
            }
        }
        else
        {
            if (shopConfig.BuyCurrencyType == CurrencyType.RMB)
            {
                if (productConfig != null)
                {
                    if (SecondComfirmMgr.ShouldShowConfirmDialogByCostId(productConfig.ID))
                    {
                        UILabel_ShopItemCostLab.text = productConfig.CostPrice + "元购买";
                    }
                    else
                    {
                        UILabel_ShopItemCostLab.text = "￥" + string.Format("{0:F}", productConfig.CostPrice);
                    }
                    DsTrack.MyCustomEventFlow(DlogSceneName.exposure.ToString(), COMMERCIAL_BUY_SCENE.Shop.ToString(), productConfig.ID.ToString(), productConfig.CostPrice.ToString());
                }
            }
            else if (shopConfig.BuyCurrencyType == CurrencyType.Diamond)
            {
                // Diamond and Gold rows show BuyCurrencyValue plus a currency word. Any other
                // non-RMB currency leaves the label unchanged.
                UILabel_ShopItemCostLab.text = shopConfig.BuyCurrencyValue + "钻石";
            }
            else if (shopConfig.BuyCurrencyType == CurrencyType.Gold)
            {
                UILabel_ShopItemCostLab.text = shopConfig.BuyCurrencyValue + "金币";
            }

            // Only DiamondShop gets the "Diamond" sprite; every other shop type gets "Gold".
            UISprite_ShopItemLittleIcon.spriteName = shopConfig.ShopType == SHOP_TYPE.DiamondShop ? "Diamond" : "Gold";
            if (productConfig != null)
            {
                UILabel_ShopItemNum.text = productConfig.ProductName;
            }
        }
        // With no product the list is empty, so firstReward falls back to a default pair with Key
        // 0.
        List<KeyValuePair<int, int>> productRewardsList = productConfig != null ? GiftBagMgr.Instance.GetProductRewardFromNet(productConfig.ID, false, false) : new List<KeyValuePair<int, int>>();
        KeyValuePair<int, int> firstReward = productRewardsList.Count > 0 ? productRewardsList[0] : default(KeyValuePair<int, int>);
        if (isGiftBag)
        {
            if (productRewardsList.Count > 0)
            {
                // The icon changes only when the first reward's item is known. The atlas switches
                // to the item atlas, and the sprite finally becomes shopConfig.IconName. If the
                // list is empty or the item is unknown, the icon keeps its previous atlas and
                // sprite.
                if (ConfigData.Instance.ItemConfigDic.ContainsKey(firstReward.Key))
                {
                    Cfg_ItemConfig itemConfig = ConfigData.Instance.ItemConfigDic[firstReward.Key];
                    UISprite_ShopItemIcon.atlas = m_kItemAtlas;
                    UISprite_ShopItemIcon.spriteName = itemConfig.ItemIcon;
                    UISprite_ShopItemIcon.MakePixelPerfect();
                    if (isGiftBag)
                    {
                        UISprite_ShopItemIcon.spriteName = shopConfig.IconName;
                        UISprite_ShopItemIcon.MakePixelPerfect();
                    }
                }
            }
        }
        else
        {
            UISprite_ShopItemIcon.atlas = m_kShopAtlas;
            UISprite_ShopItemIcon.spriteName = shopConfig.IconName;
            UISprite_ShopItemIcon.MakePixelPerfect();
        }

        // Regular goods show the currency icon and amount label, while gift bags show the name and
        // its shadow.
        NGUITools.SetActive(UISprite_ShopItemLittleIcon.gameObject, isGiftBag ? false : true);
        NGUITools.SetActive(UILabel_ShopItemNum.gameObject, isGiftBag ? false : true);
        NGUITools.SetActive(UILabel_ShopItemNameLabel.gameObject, isGiftBag ? true : false);
        NGUITools.SetActive(UILabel_ShopItemNameShadow.gameObject, isGiftBag ? true : false);
    }

    void OnBuyButtonClick(GameObject go)
    {
        if (isGiftBag)
        {
            // For an owned member row, the click claims the daily reward and skips buying and
            // click tracking.
            if (GetMemberReward())
                return;
            GiftBagServerConfig cfg = GiftBagMgr.Instance.GetGiftBagServerConfigByID(productConfig.ID);

            // The popup path is taken only in a non-operator version whose server config has its
            // background texture ready, and CanOpen still decides. Otherwise the purchase goes
            // ahead with a composed confirmation message.
            if (!SkyNet.IsOperatorVersion() && cfg != null && cfg.IsBackgroundTextureReady)
            {
                if (UIManager.Get<NewGiftBagPopUp>(UIPop.GiftBagPage).CanOpen(shopConfig, COMMERCIAL_BUY_SCENE.PagePush))
                {
                    UIManager.Pop(UIPop.GiftBagPage);
                }
            }
            else
            {
                string msg = "是否花费" + productConfig.CostPrice + "元购买" + shopConfig.ShopName + ",";
                // With an empty description, the message lists each reward from the product as
                // item name, "x" and count, one per line. Otherwise the description is appended
                // instead.
                if (string.IsNullOrEmpty(shopConfig.ShopDescrption))
                {
                    msg += "可以获得：\n";
                    List<KeyValuePair<int, int>> productRewardsList = GiftBagMgr.Instance.GetProductRewardFromNet(productConfig.ID, false, false);
                    for (int i = 0; i < productRewardsList.Count; ++i)
                    {
                        KeyValuePair<int, int> reward = productRewardsList[i];
                        Cfg_ItemConfig itemConfig = Cfg_ItemConfig.GetItemConfigById(reward.Key);

                        msg += itemConfig.ItemName + "x" + productRewardsList[i].Value + "\n";
                    }
                }
                else
                {
                    msg += shopConfig.ShopDescrption;
                }

                // Gift bags use the EBuyGift confirmation setting and pass the message, while
                // regular goods use EOthers with no message.
                ShopUtil.PurchaseShopItem(shopConfig.ID, PurchaseShopItemSuccess, FlowReason.BuyInShop, COMMERCIAL_BUY_SCENE.Shop, SecondComfirmMgr.ShouldShowConfirmDialogByType(SecondConfirmType.EBuyGift), msg);
            }
        }
        else
        {
            ShopUtil.PurchaseShopItem(shopConfig.ID, PurchaseShopItemSuccess, FlowReason.BuyInShop, COMMERCIAL_BUY_SCENE.Shop, SecondComfirmMgr.ShouldShowConfirmDialogByType(SecondConfirmType.EOthers));
        }

		// Logged on every click that does not return early, including when the popup path did not
		// open anything.
		DsTrack.Click(DlogSceneName.ShopPageBuyItem,shopConfig.ID.ToString());
    }

    /// <summary>
    /// Purchase callback that does nothing when success is false.
    /// </summary>
    private void PurchaseShopItemSuccess(bool success)
    {
        if (success)
        {
            if (isGiftBag)
            {
                // Recording the ID lets ShouldShow hide a non-repeatable bag from now on. The list
                // is saved at once so the record persists.
                GDM.getSaveAbleData<GiftBagSaveData>().AlreadyBuyGiftBagIDList.Add(shopConfig.ID);
                GDM.Save(SAVE_DATA_TYPE.GiftBagSaveData);
            }
            UpgradeStatus();
            UpdateUI();
			DsTrack.Click(DlogSceneName.ShopPageBuyItemSuccess,shopConfig.ID.ToString());
        }
    }

    /// <summary>
    /// Returns true when the click was handled as a member reward. A claim result of -1 only
    /// dispatches update events; any other result redraws this row.
    /// </summary>
    bool GetMemberReward()
    {
        if (shopConfig.ShopType == SHOP_TYPE.DiamondMember && GDM.getSaveAbleData<GiftBagSaveData>().AlreadyBuyGiftBagIDList.Contains(30034))
        {
            if (MemberManager.Instance.GetMemberRewardToday(MemberManager.MEMBER_PRIVILEGE.sevenDaysReward) == -1)
            {
                UpgradeStatus();
            }
            else
            {
                UpdateUI();
            }
            return true;
        }
        else if (shopConfig.ShopType == SHOP_TYPE.GoldMember && GDM.getSaveAbleData<GiftBagSaveData>().AlreadyBuyGiftBagIDList.Contains(30035))
        {
            if (MemberManager.Instance.GetMemberRewardToday(MemberManager.MEMBER_PRIVILEGE.fourteenDaysReward) == -1)
            {
                UpgradeStatus();
            }
            else
            {
                UpdateUI();
            }
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// UPDATE_ITEM is dispatched every time, while UPDATE_GIFT_SHOP is added only for gift bags.
    /// </summary>
    void UpgradeStatus()
    {
        EventDispatcher.GameWorld.DispatchEvent("UPDATE_ITEM");
        if (isGiftBag)
        {
            EventDispatcher.GameWorld.DispatchEvent("UPDATE_GIFT_SHOP");
        }
    }
}
