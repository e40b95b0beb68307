/*
 * Shows one day cell of a daily sign-in calendar. SetConfig stores that day's Signconf and the
 * player's current login day. UpdateSceen then picks the cell's look by comparing the two, and
 * UpdatePrize fills the reward icon and label from the item or reward config. For today's cell it
 * also reads the shared canGet flag in NewSignNet.signInfo, so the cell must be refreshed again
 * after that flag changes. Clicking a cell whose reward is a reward bundle opens a dialog that
 * lists the bundle's items.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class DayItemUI : DayItemUIDetail
{
    /// <summary>
    /// Sign-in entry for this cell; while it is null, clicks and refreshes do nothing.
    /// </summary>
    private Signconf config;
    /// <summary>
    /// Current login day; days below it count as already signed.
    /// </summary>
    private int LoginDay;

    public override void Init()
    {
        base.Init();
        UIEventListener.Get(UISprite_DayItemUI.gameObject).onClick = this.OnClickDayItem;
    }
    public void SetConfig(Signconf conf, int loginDay)
    {
        this.config = conf;
        this.LoginDay = loginDay;

        // Redraws at once, so a reused cell shows its new day without waiting for another call.
        UpdateSceen();
    }

    private void OnClickDayItem(GameObject go)
    {
        if (config == null)
            return;
        // Only reward type 2, whose reward field is looked up as a list of item id and count
        // pairs, opens a detail dialog; clicks on other reward types are ignored.
        if (config.rewardType == 2)
        {
            List<KeyValuePair<int, int>> itemList = PlayerItemManager.GetItemsListByRewardId(config.reward);
            string rewardTiltle = string.Format("第{0}天签到可获得", config.day.ToString());
            GainItemParam item = new GainItemParam();
            item.dataList = itemList;
            item.title = rewardTiltle;
            item.bShowEffect = false;
            item.bShowItemName = true;
            GainItemDialog.Show(item);
        }             
    }

    private void UpdateSceen()
    {
        if(config==null)
        {
            return ;
        }
            
        try
        {
            // Title, background and colour are reset on every call, so a cell that moves from
            // today to another day loses the today highlight.
            this.UILabel_Title.text = string.Format(Strings.GetString(StringID.SIGNITEMTITLE), config.day);
            this.UISprite_DayItemUI.spriteName = "UI_sign_days_bg";//底图
            this.UILabel_Title.color = new Color(12f/255f, 120f/255f, 172f/255f, 255f/255f);
            // Example with LoginDay 3: days 1 and 2 take this branch and show the signed mark, day
            // 3 takes the next branch, and days 4 and on fall through to show their prize.
            if (config.day < this.LoginDay)
            {
                this.UISprite_AlreadySign.gameObject.SetActive(true);
                this.UISprite_PrizeIcon.gameObject.SetActive(false);
                this.UILabel_PrizeName.gameObject.SetActive(false);
                return;
            }
            if (config.day == this.LoginDay)
            {
                this.UISprite_DayItemUI.spriteName = "UI_sign_days_on_bg";//当天底图
                this.UILabel_Title.color = new Color(68f / 255f, 118f / 255f, 3f / 255f, 255f / 255f);

                // A canGet of 1 means today's reward is still unclaimed, so the prize is shown.
                // After a successful sign NewSignNet sets it to 0, and today's cell then shows the
                // signed mark.
                if (NewSignNet.signInfo.mSignData.canGet == 1)
                {
                    this.UISprite_AlreadySign.gameObject.SetActive(false);
                    this.UISprite_PrizeIcon.gameObject.SetActive(true);
                    this.UILabel_PrizeName.gameObject.SetActive(true);
                    UpdatePrize();
                }
                else
                {
                    this.UISprite_AlreadySign.gameObject.SetActive(true);

                    this.UISprite_PrizeIcon.gameObject.SetActive(false);

                    this.UILabel_PrizeName.gameObject.SetActive(false);
                }
                return;
            }
            this.UISprite_AlreadySign.gameObject.SetActive(false);           
            this.UISprite_PrizeIcon.gameObject.SetActive(true);
            this.UILabel_PrizeName.gameObject.SetActive(true);
            UpdatePrize();
        }
        catch(Exception ex)
        {
            // Any exception while filling the cell, including one from UpdatePrize, is logged here
            // and leaves the cell partly updated.
            Debug.LogError("DayItemUI UpdateSceen error"+ex.Message);
        }
    }

    private void UpdatePrize()
    {
        // Types 1, 3 and 4 name an item id directly; if the id is not in the item table, icon and
        // label keep their previous values. Reward types outside 1 to 5 change nothing.
        if (config.rewardType == 1 || config.rewardType == 3 || config.rewardType == 4)
        {
            Cfg_ItemConfig itemCfg = null;
            if (ConfigData.Instance.ItemConfigDic.TryGetValue(config.reward, out itemCfg))
            {
                UISprite_PrizeIcon.spriteName = itemCfg.ItemIcon;
                // Counts of this item type are stored in tenths: a rewardCount of 25 is shown as
                // x2.5.
                if (itemCfg.ItemType == PLAYER_ITEM_TYPE.CollectExchange)
                {
                    UILabel_PrizeName.text = itemCfg.ItemName + "x" + (config.rewardCount*1f / 10f).ToString();
                }
                else
                {
                    UILabel_PrizeName.text = itemCfg.ItemName + "x" + config.rewardCount.ToString();
                }
            }            
        }
        else if (config.rewardType == 2)
        {
            // Type 2 shows the bundle's name with the generic gift icon.
            Cfg_RewardConfig cfg = Cfg_RewardConfig.GetRewardConfigById(config.reward);
            UILabel_PrizeName.text = cfg.RewardName;
            UISprite_PrizeIcon.spriteName = "Gift";
        }
        else if(config.rewardType == 5)
        {
            // Type 5 shows the item returned for type CollectExchange, again with its count in
            // tenths.
            Cfg_ItemConfig itemCfg = ItemUtil.GetItemByType(PLAYER_ITEM_TYPE.CollectExchange);
            UISprite_PrizeIcon.spriteName = itemCfg.ItemIcon;
            UILabel_PrizeName.text = itemCfg.ItemName + "x" + (config.rewardCount * 1f / 10f).ToString();
        }
    }
}
