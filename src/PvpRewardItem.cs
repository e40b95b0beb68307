/*
 * Fills one PVP shop entry from its config row and handles buying it. Dragon-coin entries are paid
 * through PVPManager after a check that the character or pet is not already unlocked. RMB entries
 * go through an in-app purchase whose outcome is tracked in UpgradeStatus. Items are granted in
 * OnBuySuccess, which every entry receives for each PVPSHOP_BUY_SUCCESS event and acts on only
 * when the event carries its own config id. The registration made in Start is removed in
 * OnDestroy.
 */
using DragonU3DSDK;
using DragonU3DSDK.Asset_Management;
using DragonU3DSDK.Network.API.ILProtocol;
using DragonU3DSDK.Utils;
using UnityEngine;


public partial class PvpRewardItem : PvpRewardItemUIDetail
{
    /// <summary>
    /// Kept from Init so later handlers can read this entry's id, item, count and cost;
    /// productConfig below is filled by the product lookups in Init and the click handler and read
    /// again in UpgradeStatus.
    /// </summary>
    private Cfg_PvpShopConfig config;
// ReSharper disable once InconsistentNaming
    private Cfg_ProductInfoConfig productConfig;

    public void Init(Cfg_PvpShopConfig config)
    {
        base.Init();
        this.config = config;

        UILabel_RewardName.text = config.Name;
        UILabel_Label.text = "X" + config.Num;

        Cfg_ItemConfig itemConfig;
        // Without an item config the icon sprite is left as it was; dragon-coin items take the
        // icon named in the shop row instead of the item's own.
        if (ConfigData.Instance.ItemConfigDic.TryGetValue(config.ItemID, out itemConfig))
        {
            //龙魂做特殊处理
            if (itemConfig.ItemType == PLAYER_ITEM_TYPE.DragonCoin)
            {
                UISprite_RewardIcon.spriteName = config.IconName;
            }
            else
            {
                UISprite_RewardIcon.spriteName = itemConfig.ItemIcon;
            }
        }

        // RMB entries hide the currency amount and clear its sprite, then show the price with the
        // purchase text; an exposure event is logged only when the product config is found.
        if (config.CostType == CurrencyType.RMB)
        {
            UILabel_ExchangeLabel.gameObject.SetActive(false);
            UISprite_ExchangeSprite.spriteName = string.Empty;
            UILabel_ExchangeLabel1.gameObject.SetActive(true);
            UILabel_ExchangeLabel1.text = config.Cost + "元购买";
            if (ConfigData.Instance.ProductInfoConfigDic.TryGetValue(config.CostId, out productConfig))
            {
                DsTrack.MyCustomEventFlow(DlogSceneName.exposure.ToString(), COMMERCIAL_BUY_SCENE.Pvp_Shop.ToString(), productConfig.ID.ToString(), productConfig.CostPrice.ToString());
            }
        }
        else
        {
            UILabel_ExchangeLabel.gameObject.SetActive(true);
            UILabel_ExchangeLabel1.gameObject.SetActive(false);
            // Cost types other than these three leave the currency sprite unchanged.
            switch (config.CostType)
            {
                case CurrencyType.Diamond:
                    UISprite_ExchangeSprite.spriteName = "Diamond";
                    break;
                case CurrencyType.DragonCoin:
                    UISprite_ExchangeSprite.spriteName = "DragonCoin";
                    break;
                case CurrencyType.Gold:
                    UISprite_ExchangeSprite.spriteName = "Gold";
                    break;
            }
            UILabel_ExchangeLabel.text = config.Cost.ToString();
        }

    }

    private void Start()
    {
        UIEventListener.Get(UIButton_Exchange.gameObject).onClick = OnExchangeButtonClick;
        EventDispatcher.GameWorld.Regist("PVPSHOP_BUY_SUCCESS", OnBuySuccess);
    }

    private void OnExchangeButtonClick(GameObject go)
    {
        DsTrack.Click(DlogSceneName.PvpShopPage, DlogButtonName.BuyInPvpShop, config.ID.ToString());
        // Dragon-coin payment is requested only when the item config exists, and a character or
        // pet already unlocked shows a dialog and stops instead.
        if (config.CostType == CurrencyType.DragonCoin)
        {
            Cfg_ItemConfig configItem = null;
            if (ConfigData.Instance.ItemConfigDic.TryGetValue(config.ItemID, out configItem))
            {
                if (configItem.ItemType == PLAYER_ITEM_TYPE.Character)
                {
                    if (CharacterUtil.IsCharacterUnLocked(configItem.ItemValue))
                    {
                        DialogPage.Show(DialogState.Yes, "已经解锁该角色", "提示", null, "确定", "取消", false);
                        return;
                    }
                }
                else if (configItem.ItemType == PLAYER_ITEM_TYPE.Pet)
                {
                    if (PetUtil.IsPetUnLocked(configItem.ItemValue))
                    {
                        DialogPage.Show(DialogState.Yes, "已经解锁该龙兽", "提示", null, "确定", "取消", false);
                        return;
                    }
                }
                // The item is not granted here; OnBuySuccess grants it when the matching event
                // arrives.
                ISingleton<PVPManager>.Instance.PvpDecDragonCoin(config.ID);
            }
        }
        else if (config.CostType == CurrencyType.RMB)
        {
            // An RMB entry whose product is not configured does nothing beyond the click log;
            // other cost types likewise do nothing after the log.
            if (ConfigData.Instance.ProductInfoConfigDic.TryGetValue(config.CostId, out productConfig))
            {
                DsTrack.MyCustomEventFlow(DlogSceneName.cilckBuy.ToString(), COMMERCIAL_BUY_SCENE.Pvp_Shop.ToString(), productConfig.ID.ToString(), productConfig.CostPrice.ToString());
                // UpgradeStatus receives the purchase result and reads the productConfig found
                // just above.
                PurchaseUtil.PurchaseProduct(productConfig, UpgradeStatus, string.Empty, COMMERCIAL_BUY_SCENE.None,
                    SecondComfirmMgr.ShouldShowConfirmDialogByType(SecondConfirmType.EOthers));
            }
            else
            {
                return;
            }
        }
    }

    private void UpgradeStatus(bool success)
    {
        if (success)
        {
            // Success logs the price rounded up and advances two daily quests; failure logs only a
            // cancel event.
            DsTrack.MyCustomEventFlow(DlogSceneName.succeedBuy.ToString(), COMMERCIAL_BUY_SCENE.Pvp_Shop.ToString(), productConfig.ID.ToString(), productConfig.CostPrice.ToString());
            DsTrack.MyMoneyFlow(0, Mathf.CeilToInt(productConfig.CostPrice), FlowReason.BuyInPvpShop, 99);
            DailyQuestData.Instance.FinishQuest(DAILY_QUEST_TYPE.Addive_Consume_in_Pk_Shop, 1, true);
            DailyQuestData.Instance.FinishQuest(DAILY_QUEST_TYPE.Addive_Buy_Dragon_Coin, 1, true);
        }
        else
        {
            DsTrack.MyCustomEventFlow(DlogSceneName.cancelBuy.ToString(), COMMERCIAL_BUY_SCENE.Pvp_Shop.ToString(), productConfig.ID.ToString(), productConfig.CostPrice.ToString());
        }
    }


    private object OnBuySuccess(params object[] objs)
    {
        if (objs.Length > 0)
        {
            // The first argument must be a boxed int config id, otherwise the cast throws.
            int rewardId = (int)objs[0];
            // Every shop entry receives this event, so the id check lets only the purchased entry
            // grant its item.
            if (config.ID == rewardId)
            {
                Cfg_ItemConfig configItem = null;
                if (ConfigData.Instance.ItemConfigDic.TryGetValue(config.ItemID, out configItem))
                {
                    DailyQuestData.Instance.FinishQuest(DAILY_QUEST_TYPE.Addive_Consume_in_Pk_Shop, 1, true);
                    PlayerItemManager.AddItem(
                        configItem, config.Num,
                        FlowReason.BuyInPvpShop);
                }
            }
        }
        return null;
    }

    void Update()
    {

    }

    void OnDestroy()
    {
        EventDispatcher.GameWorld.UnRegist("PVPSHOP_BUY_SUCCESS", OnBuySuccess);
    }
}
