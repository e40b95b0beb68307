/*
 * Fills one prize cell of the lottery grid from a lottery config entry. It finds the item config
 * through ItemID for the icon and shows the prize name. The highlight frame and highlight label
 * appear only for LotteryLevel 4. The three-argument Init runs the basic Init first. Then, when
 * the pair's key is -1, it switches the cell to a diamond-conversion look: it hides the name and
 * highlight and shows the exchange label, shadow frame and shadow label.
 */
using System.Collections.Generic;
using UnityEngine;

public class LotteryItem : MonoBehaviour
{
    public UISprite UISprite_HighLightFrame;
    public UISprite UISprite_RewardIcon;
    public UILabel UILabel_ItemName;
    public UILabel UILabel_ExchangeLab;
    public UILabel UILabel_ShadowLab;
    public UISprite UISprite_ShadowFrame;
    public UILabel UILabel_HighLightLab;

    /// <summary>
    /// Set by Init; the item config is found through the lottery config's ItemID and stays unset
    /// when ItemConfigDic has no such key.
    /// </summary>
    private Cfg_LotteryConfig mConfig;
    private Cfg_ItemConfig mItemConfig;

    /// <summary>
    /// When a lotteryItem need to transfer to diamond need call the overload function.
    /// </summary>
    public void Init(Cfg_LotteryConfig config, bool needExchange)
    {
        mConfig = config;
        if (ConfigData.Instance.ItemConfigDic.ContainsKey(mConfig.ItemID))
        {
            mItemConfig = ConfigData.Instance.ItemConfigDic[mConfig.ItemID];
        }
        else
        {
            Debug.LogError("LotteryItem ： ItemConfigDic.ContainsKey(mLotConfig.ItemID).");
            
        }


        NGUITools.SetActive(UISprite_HighLightFrame.gameObject, (mConfig.LotteryLevel == 4 ? true : false));
        UISprite_RewardIcon.spriteName = mItemConfig.ItemIcon;
        UILabel_ItemName.text = mConfig.LotteryName;

        NGUITools.SetActive(UILabel_ExchangeLab.gameObject, needExchange);

        NGUITools.SetActive(UILabel_ItemName.gameObject, true);
        NGUITools.SetActive(UISprite_ShadowFrame.gameObject, false);
        NGUITools.SetActive(UILabel_ShadowLab.gameObject, false);
        // Whatever needExchange is, the exchange label is hidden again here, so after the
        // two-argument Init it is always hidden; only the three-argument Init turns it back on.
        NGUITools.SetActive(UILabel_ExchangeLab.gameObject, false);


        if (mConfig.LotteryLevel == 4)
        {
            NGUITools.SetActive(UISprite_HighLightFrame.gameObject, true);
            UILabel_HighLightLab.text = mConfig.LotteryName;

        }

    }

    /// <summary>
    /// this method will let lotteryItem show can transfer to diamond
    /// </summary>
    /// <param name="pair">first is -1</param>
    public void Init(Cfg_LotteryConfig config, bool needExchange, KeyValuePair<int, int> pair)
    {
        Init(config, needExchange);
        // A key of -1 marks a prize swapped for diamonds, the same marker LotteryMgr uses in
        // AddOneAward and ReplaceHaveItemToDiamond; the value is the diamond count written into
        // the label.
        if (needExchange && pair.Key == -1)
        {
            NGUITools.SetActive(UILabel_ExchangeLab.gameObject, true);
            NGUITools.SetActive(UISprite_ShadowFrame.gameObject, true);
            NGUITools.SetActive(UILabel_ShadowLab.gameObject, true);
            UILabel_ExchangeLab.text = "转化成" + pair.Value + "钻石";
            NGUITools.SetActive(UILabel_ItemName.gameObject, false);
            NGUITools.SetActive(UISprite_HighLightFrame.gameObject, false);
        }
    }
  
}
