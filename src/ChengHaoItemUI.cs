/*
 * Shows one title entry: the title text, the reward icon and count, progress toward the unlock
 * score taken from the saved best score, and one of an in-progress label, a claim button or a
 * claimed label. SetData stores the config and fills the reward, then UpdateScore draws progress
 * and state; both UpdateScore and the click handler read the stored config, so SetData must run
 * first. Clicking claim grants the reward, and inside the grant callback the title is marked
 * claimed in saved GameData, saved, redrawn and an update event is broadcast.
 */
using UnityEngine;

public class ChengHaoItemUI : ChengHaoItemUIDetail 
{
    Cfg_ChengHaoConfig config;

    public override void Init()
    {
        base.Init();
        UIEventListener.Get(UISprite_GetPrizeButton.gameObject).onClick = OnClickGetButton;
    }
    public void SetData(Cfg_ChengHaoConfig config)
    {
        this.config = config;
        Cfg_ItemConfig itemConfig = null;
        // Icon and count are filled only when the reward id exists in the item table; otherwise
        // the sprite and label keep what they showed before.
        if (ConfigData.Instance.ItemConfigDic.TryGetValue(config.RewardID, out itemConfig))
        {
            UISprite_PrizeIcon.spriteName = itemConfig.ItemIcon;
            UILabel_PirzeNum.text = config.RewardNum.ToString();
        }
        UpdateScore();
    }
    /// <summary>
    /// The params and the object return are not used; SetData and the claim callback call it with
    /// no arguments and it returns null.
    /// </summary>
    public object UpdateScore(params object[] objs)
    {
        UILabel_ChengHaoLabel.text = config.ChengHao;
        // The best score is capped at the unlock score so the label and bar stop at full: best 800
        // with unlock 500 shows 500/500 and fill 1, best 300 shows 300/500 and fill 0.6.
        int iCurScore = (GDM.getSaveAbleData<GameData>().m_dHistoryHighestScore <= config.UnlockScore)? GDM.getSaveAbleData<GameData>().m_dHistoryHighestScore : (int)config.UnlockScore;
        UILabel_ConditionValue.text = iCurScore + "/" + config.UnlockScore;
        if (config.UnlockScore == 0)
        {
            UISprite_ConditionProgressFront.fillAmount = 1;
            bool bReceived = false;
            // With no score needed the bar is full; the labels change only when the save holds an
            // entry for this id, where false shows the claim button and true the claimed label.
            if (GDM.getSaveAbleData<GameData>().m_ChengHaoDataDic.TryGetValue(config.ID, out bReceived))
            {
                //一定是已达成未领奖 或者已领取
                 UILabel_ProgressingLabel.gameObject.SetActive(false);
                 if (bReceived)
                 {
                    UILabel_GottedPrizeLabel.gameObject.SetActive(true);
                    UISprite_GetPrizeButton.gameObject.SetActive(false);
                 }
                 else
                 {
                     UILabel_GottedPrizeLabel.gameObject.SetActive(false);
                     UISprite_GetPrizeButton.gameObject.SetActive(true);
                 }
            }
        }
        else
        {
            UISprite_ConditionProgressFront.fillAmount = iCurScore / (float)config.UnlockScore;
            // Reaching the threshold alone does not show the button; the saved dictionary must
            // also hold this id.
            if (iCurScore == config.UnlockScore)  //已达成
            {
                bool bReceived = false;
                if (GDM.getSaveAbleData<GameData>().m_ChengHaoDataDic.TryGetValue(config.ID, out bReceived))
                {
                    UILabel_ProgressingLabel.gameObject.SetActive(false);
                    if (bReceived)//已领取称号
                    {
                        UILabel_GottedPrizeLabel.gameObject.SetActive(true);
                        UISprite_GetPrizeButton.gameObject.SetActive(false);
                    }
                    else
                    {
                        UILabel_GottedPrizeLabel.gameObject.SetActive(false);
                        UISprite_GetPrizeButton.gameObject.SetActive(true);
                    }
                }
            }
            else //未达成
            {
                UILabel_ProgressingLabel.gameObject.SetActive(true);
                UILabel_GottedPrizeLabel.gameObject.SetActive(false);
                UISprite_GetPrizeButton.gameObject.SetActive(false);
            }
        }
        return null;
   }
    //点击领取奖励
    void OnClickGetButton(GameObject go)
    {
        //将数据刷新
        bool bGetReward = false;
        // Only an entry that exists and is still false allows a claim; the flag turns true inside
        // the grant callback, not here.
        if (GDM.getSaveAbleData<GameData>().m_ChengHaoDataDic.TryGetValue(config.ID, out bGetReward) && bGetReward == false)
        {
            PlayerItemManager.AddItemsByRewardIdAndNum(config.RewardID, (int)config.RewardNum, FlowReason.ChengHao, true,false, () =>
            {
                //若能领取 则将本数据设置为已领取
                GDM.getSaveAbleData<GameData>().m_ChengHaoDataDic[config.ID] = true;
                GDM.Save(SAVE_DATA_TYPE.GameData);
                UpdateScore();
                EventDispatcher.GameWorld.DispatchEvent("UPDATE_HIGHEST_SCROE");
            }
            , "物品获得", "确定");
            DsTrack.Click(DlogSceneName.ChengHaoPage, DlogButtonName.GetPrizeInChengHao, config.ID.ToString());
        }
    }
}
