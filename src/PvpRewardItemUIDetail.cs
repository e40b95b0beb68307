/*
 * Holds the widget references for one arena reward-exchange item. These are its background sprite,
 * reward name and icon, a label, the exchange button with its sprite and scale effect, and the
 * exchange labels and sprite. Init runs the base setup and then FillUIData. FillUIData fills each
 * null field by looking up a component of the field's type under a fixed object name, leaving
 * Inspector assignments alone.
 */
using UnityEngine;

/// <summary>
/// 竞技场领取奖励按钮类
/// </summary>
public class PvpRewardItemUIDetail : BaseSubUI
{
    // PvpRewardItemUI
    public UISprite UISprite_PvpRewardItemUI;
    // RewardName
    public UILabel UILabel_RewardName;
    // RewardIcon
    public UISprite UISprite_RewardIcon;
    // Label
    public UILabel UILabel_Label;
    // Exchange
    public UISprite UISprite_Exchange;
    public UIButton UIButton_Exchange;
    /// <summary>
    /// UISprite_Exchange, UIButton_Exchange and this UIButtonScale are all looked up under the
    /// Exchange name. One object therefore provides the sprite, the click handling and the press
    /// scaling.
    /// </summary>
    public UIButtonScale UIButtonScale_Exchange;
    // ExchangeLabel
    public UILabel UILabel_ExchangeLabel;
    // ExchangeSprite
    public UISprite UISprite_ExchangeSprite;
    // ExchangeLabel1
    public UILabel UILabel_ExchangeLabel1;
    public override void Init()
    {
        base.Init();
        FillUIData();
    }
    /// <summary>
    /// Unlike the record popup, this class overrides FillUIData from its base. Each field is
    /// searched only while it is null.
    /// </summary>
    public override void FillUIData()
    {
        if (UISprite_PvpRewardItemUI == null)
        {
            UISprite_PvpRewardItemUI = NGUIUtils.FindUIObject<UISprite>(gameObject, "PvpRewardItemUI");
        }
        if (UILabel_RewardName == null)
        {
            UILabel_RewardName = NGUIUtils.FindUIObject<UILabel>(gameObject, "RewardName");
        }
        if (UISprite_RewardIcon == null)
        {
            UISprite_RewardIcon = NGUIUtils.FindUIObject<UISprite>(gameObject, "RewardIcon");
        }
        if (UILabel_Label == null)
        {
            UILabel_Label = NGUIUtils.FindUIObject<UILabel>(gameObject, "Label");
        }
        if (UISprite_Exchange == null)
        {
            UISprite_Exchange = NGUIUtils.FindUIObject<UISprite>(gameObject, "Exchange");
        }
        if (UIButton_Exchange == null)
        {
            UIButton_Exchange = NGUIUtils.FindUIObject<UIButton>(gameObject, "Exchange");
        }
        if (UIButtonScale_Exchange == null)
        {
            UIButtonScale_Exchange = NGUIUtils.FindUIObject<UIButtonScale>(gameObject, "Exchange");
        }
        if (UILabel_ExchangeLabel == null)
        {
            UILabel_ExchangeLabel = NGUIUtils.FindUIObject<UILabel>(gameObject, "ExchangeLabel");
        }
        if (UISprite_ExchangeSprite == null)
        {
            UISprite_ExchangeSprite = NGUIUtils.FindUIObject<UISprite>(gameObject, "ExchangeSprite");
        }
        if (UILabel_ExchangeLabel1 == null)
        {
            // ExchangeLabel1 is a separate object from ExchangeLabel. Both names must exist in the
            // item for both labels to be filled.
            UILabel_ExchangeLabel1 = NGUIUtils.FindUIObject<UILabel>(gameObject, "ExchangeLabel1");
        }
    }
}
