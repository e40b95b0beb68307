/*
 * Shows one reward offer in the collect-exchange grid and runs the exchange when the player clicks
 * it. InitData stores the offer, fills the icon and labels, and sets the buttons from the current
 * balance. OnChangeOwnCollectNum refreshes the buttons whenever the balance changes. A click
 * either spends the cost and grants an item, or, for other reward types, hands the offer to the
 * input dialog popup.
 */
using UnityEngine;

public class CollectExchangeItem : CollectExchangeItemDetail
{
    /// <summary>
    /// The offer shown in this slot. It stays null until InitData runs, and while it is null a
    /// click only shows the not-enough dialog.
    /// </summary>
    private CollectExchangeRewardStruct m_kData;

    private void Awake()
    {
        base.Init();
        // Both buttons use the same handler, so a click on the disabled button falls through to
        // the not-enough dialog while the balance is below the cost.
        UIEventListener.Get(UISprite_ExchangeButton.gameObject).onClick = OnClickExchange;
        UIEventListener.Get(UISprite_ExchangeButtonDisable.gameObject).onClick = OnClickExchange;
    }

    //兑换
    private void OnClickExchange(GameObject go)
    {
        // A balance equal to the cost is enough: owning 30 against an exchange of 30 passes.
        if(null != m_kData && CollectExchangeNet.m_dOwnCollectNum.Value >= m_kData.exchange)
        {
            // A rewardType of 0 means an item from ItemConfig; any other value takes the
            // remaining-stock check and input dialog path instead.
            if(0 == m_kData.rewardType)
            {
                int _reward = m_kData.reward;
                Cfg_ItemConfig _Cfg_ItemConfig = null;
                if (ConfigData.Instance.ItemConfigDic.TryGetValue(_reward, out _Cfg_ItemConfig))
                {
                    //角色已经解锁
                    if(_Cfg_ItemConfig.ItemType == PLAYER_ITEM_TYPE.Character && CharacterUtil.IsCharacterUnLocked(_Cfg_ItemConfig.ItemValue))
                    {
                        // A character the player has already unlocked is refused here, before any
                        // currency is spent.
                        DialogPage.Show(DialogState.Yes, "您当前已经拥有" + _Cfg_ItemConfig.ItemName + ",请兑换别的东西嘛", "提示");
                        return;
                    }
                }

                // The cost is sent negated, so an exchange of 25 submits -25. Nothing in the
                // callback runs unless it reports success.
                CollectExchangeNet.SubmitExchange(-1*m_kData.exchange , ExchangeUpdateSource.ExchangeUse, "Exchange " + m_kData.reward + "x" + m_kData.rewardCount, delegate(bool success)
                {
                    if (success)
                    {
                        Cfg_ItemConfig _itemCfg = null;
                        if(ConfigData.Instance.ItemConfigDic.TryGetValue(m_kData.reward,out _itemCfg))
                        {
                            // Box rewards get a "去打开" button whose callback closes the exchange
                            // popup and then opens MysteryBoxPage; every other item only gets a
                            // confirm button.
                            if (_itemCfg.ItemType == PLAYER_ITEM_TYPE.Box)
                            {
                                PlayerItemManager.AddItemsByRewardIdAndNum(m_kData.reward, m_kData.rewardCount, FlowReason.CollectExchange, true, false, delegate ()
                                {
                                    UIManager.UnPop(UIManager.Get<CollectExchangePopUp>(global::UIPop.CollectExchangePopUp), delegate()
                                    {
                                        UIManager.Open(UIPage.MysteryBoxPage, null);
                                    }, true);
                                }, "兑换成功", "去打开", false);
                            }
                            else
                            {
                                PlayerItemManager.AddItemsByRewardIdAndNum(m_kData.reward, m_kData.rewardCount, FlowReason.CollectExchange, true, false, null, "兑换成功", "确定", false);
                            }
                        }

                        // The record is added on any successful submit, even if the config lookup
                        // above failed. Its name comes from the label set in InitData, so it
                        // already includes "X" and the count; the date is server time formatted as
                        // yyyy.MM.dd.
                        ExchangeRecord _record = new ExchangeRecord(this.UILabel_ItemName.text,
                            m_kData.reward,
                            m_kData.rewardCount,
                            ServerTime.Instance.CurrentDateTime.ToString("yyyy.MM.dd"));


                        GDM.getSaveAbleData<CollectExchangeData>().mExchangeRecord.Add(_record);
                        GDM.Save(SAVE_DATA_TYPE.CollectExchangeData);
                    }
                });
            }
            else
            {
                CollectExchangeNet.CheckRemainNum(m_kData.rewardId, delegate(bool success)
                {
                    // The offer goes through a static field set before the pop, so the input popup
                    // can read it when it opens. This runs whatever flag the callback receives.
                    CollectExchangeInputDialogPopUp.m_dPopUpRewardData = m_kData;
                    UIManager.Pop(UIPop.CollectExchangeInputDialogPopUp);
                });
            }
        }
        else
        {
            DialogPage.Show(DialogState.Yes, "您当前拥有的话费券不够兑换哦!", "提示");
        }
    }

    public void InitData(CollectExchangeRewardStruct data)
    {
        m_kData = data;

        // For item rewards this is an item count; for other rewards it is shown as a value in 元.
        int _count = data.rewardCount;
        
        if(data.rewardType == 0)
        {
            int _reward = data.reward;
            Cfg_ItemConfig cfg = null;
            if(ConfigData.Instance.ItemConfigDic.TryGetValue(_reward, out cfg))
            {
                UISprite_RewardIcon.spriteName = cfg.ItemIcon;
            }
            else
            {
                Debug.LogError("服务器配置的奖励物品，在ItemConfig中找不到对应的配置");
            }
            
            //币数标识隐藏
            NGUITools.SetActive(UISprite_PriceTips.gameObject, false);
            UILabel_ItemName.text = data.rewardName + "X" + _count;
        }
        else
        {
            // Non-item rewards use the PhoneCard icon and show the count as money: a rewardCount
            // of 10 shows "10元", and the name always ends in "X1".
            UISprite_RewardIcon.spriteName = "PhoneCard";

            //币数标识开启
            NGUITools.SetActive(UISprite_PriceTips.gameObject, true);
            UILabel_ExchangeValueLabel.text = _count + "元";
            UILabel_ItemName.text = data.rewardName+ "X" + 1;
        }
        string _collectName = CollectExchangeNet.CollectExchangeItemConfig.ItemName;
        // Exchange costs are kept in tenths, so an exchange of 25 is shown as "x2.5".
        UILabel_ExchangePrice.text = _collectName + "x" + (data.exchange * 1.0f) / 10.0f;
        OnChangeOwnCollectNum();
    }

    public void OnChangeOwnCollectNum()
    {
        if(null != m_kData)
        {
            // Exactly one of the two buttons is active at a time, and a balance equal to the cost
            // counts as enough.
            NGUITools.SetActive(UISprite_ExchangeButton.gameObject, CollectExchangeNet.m_dOwnCollectNum.Value >= m_kData.exchange);
            NGUITools.SetActive(UISprite_ExchangeButtonDisable.gameObject, CollectExchangeNet.m_dOwnCollectNum.Value < m_kData.exchange);
        }
    }
}
