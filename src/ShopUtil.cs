/*
 * Buys a shop entry either with real money through PurchaseUtil or by deducting an in-game
 * currency. It then grants the rewards listed for the entry's product and reports the result to
 * callBack. Rewards come from GiftBagMgr, keyed by the absolute value of CostId. HasBoughtedGift
 * counts a gift as already bought when something it contains is already owned or active, or when a
 * non-repeatable entry was bought before.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShopUtil
{
    public static void PurchaseShopItem(int iShopId, System.Action<bool> callBack, FlowReason reason, 
        COMMERCIAL_BUY_SCENE commercialScene, bool bShowSecondConfirm, string strTips = "", bool bCheckVivoPayment = false)
    {
        Cfg_ShopConfig kShopConfig = null;
        if (ConfigData.Instance.ShopConfigDic.TryGetValue(iShopId, out kShopConfig))
        {
            // The daily shop quest is counted as soon as a known shop id is requested, in both
            // branches and before any payment result.
            if (kShopConfig.BuyCurrencyType == CurrencyType.RMB)
            {
                // CostId may be negative, so its absolute value is used as the product id. If no
                // product matches, nothing is bought and callBack is not invoked.
                int iRMBId = Mathf.Abs(kShopConfig.CostId);
                Cfg_ProductInfoConfig kProductConfig = null;
                if (ConfigData.Instance.ProductInfoConfigDic.TryGetValue(iRMBId, out kProductConfig))
                {
                    System.Action<bool> purchaseCallback = delegate (bool obj) {
                        if (obj)
                        {
                            // The reward list is fetched only after the payment succeeds.
                            List<System.Collections.Generic.KeyValuePair<int, int>> rewardList = GiftBagMgr.Instance.GetProductRewardFromNet(kProductConfig.ID, false);
                            bool haveRebirthGift = false;
                            bool haveDoubleCoinGift = false;
                            for (int i = 0; i < rewardList.Count; i++)
                            {
                                Cfg_ItemConfig itemConfig = Cfg_ItemConfig.GetItemConfigById(rewardList[i].Key);
                                if (itemConfig != null && itemConfig.ItemType == PLAYER_ITEM_TYPE.RebornPrivilege)
                                {
                                    haveRebirthGift = true;
                                }
                                else if(itemConfig != null && itemConfig.ItemType == PLAYER_ITEM_TYPE.DoubleCoin)
                                {
                                    haveDoubleCoinGift = true;
                                }
                            }
                            // The rebirth privilege dialog takes priority over the double coin
                            // dialog, and at most one of them is shown.
                            if (haveRebirthGift)
                            {
                                DialogPage.Show(DialogState.Yes, "恭喜你获得了重生特权，快到游戏中试试吧~", "提示");
                            }
                            else if (haveDoubleCoinGift)
                            {
                                DialogPage.Show(DialogState.Yes, "恭喜你获得了双倍金币，快到游戏中试试吧~", "提示");
                            }
                            // The last argument is false whenever either dialog was shown.
                            PlayerItemManager.AddItemsByRewardList(rewardList, reason, 
                                !haveRebirthGift && !haveDoubleCoinGift);
                        }
                        if (null != callBack)
                        {
                            callBack(obj);
                        }
                    };
                    // The money flow records the negative price, rounded up, before the purchase
                    // starts, whatever its outcome.
                    DsTrack.MyMoneyFlow(0, -Mathf.CeilToInt(kProductConfig.CostPrice), reason, 99);
                    PurchaseUtil.PurchaseProduct(kProductConfig, purchaseCallback, strTips,
                        bShowSecondConfirm: bShowSecondConfirm, bCheckVivoPayment: bCheckVivoPayment);
                }
            }
            else
            {
                System.Action<bool> purchaseCallback = delegate (bool obj) {
                    if (obj)
                    {
                        PlayerItemManager.AddItemsByRewardList(GiftBagMgr.Instance.GetProductRewardFromNet(Mathf.Abs(kShopConfig.CostId), false), reason);
                    }
                    if (null != callBack)
                    {
                        callBack(obj);
                    }
                };

                var kItemConfig = CurrencyHelper.getCurrencyItemByCurrencyType(kShopConfig.BuyCurrencyType);
                // Charges BuyCurrencyValue of the entry's currency, and rewards are granted only
                // if the deduction reports success.
                PlayerItemManager.MinusItem(kItemConfig, kShopConfig.BuyCurrencyValue, true, false, reason: reason, callBack: purchaseCallback,
                    commercialScene: commercialScene);
            }
            //更新每日任务内购商城状态
            DailyQuestData.Instance.FinishQuest(DAILY_QUEST_TYPE.Addive_Consume_In_Shop, 1, true);
        }
        else
        {
            // An unknown shop id only logs an error, and callBack is not invoked.
            Debug.LogError("cannot find shop config with shop id: " + iShopId);
        }
    }

    public static bool HasBoughtedGift(Cfg_ShopConfig kShopConfig)
    {
        // Returns true on the first content item already held: an unlocked character or pet, or an
        // active gold or diamond membership. Other item types don't count.
        List<System.Collections.Generic.KeyValuePair<int, int> > giftContentList = GiftBagMgr.Instance.GetProductRewardFromNet(kShopConfig.CostId, false);
        for(int i=0;i<giftContentList.Count;i++)
        {
            int itemId = giftContentList[i].Key;
            int itemNum = giftContentList[i].Value;
            Cfg_ItemConfig itemConfig = Cfg_ItemConfig.GetItemConfigById(itemId);
            if(itemConfig != null)
            {
                if(itemConfig.ItemType == PLAYER_ITEM_TYPE.Character)
                {
                    if(CharacterUtil.IsCharacterUnLocked(itemConfig.ItemValue))
                    {
                        return true;
                    }
                }
                else if(itemConfig.ItemType == PLAYER_ITEM_TYPE.Pet)
                {
                    if(PetUtil.IsPetUnLocked(itemConfig.ItemValue))
                    {
                        return true;
                    }
                }
                else if (itemConfig.ItemType == PLAYER_ITEM_TYPE.GoldMember)
                {
                    if (MemberManager.Instance.IsMember((int)MemberType.Gold))
                    {
                        return true;
                    }
                }
                else if (itemConfig.ItemType == PLAYER_ITEM_TYPE.DiamondMember)
                {
                    if (MemberManager.Instance.IsMember((int)MemberType.Diamond))
                    {
                        return true;
                    }
                }
            }
        }

        // Otherwise the gift counts as bought only if its shop id is in AlreadyBuyGiftBagIDList
        // and the entry is not repeatable.
        if(GDM.getSaveAbleData<GiftBagSaveData>().AlreadyBuyGiftBagIDList.Contains(kShopConfig.ID) && !kShopConfig.bRepeat)
        {
            return true;
        }
        return false;
    }
}
