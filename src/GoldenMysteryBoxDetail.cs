using UnityEngine;

/// <summary>
/// Binds the golden box panel's widgets: the buy and open buttons, the price and its icon, the owned count and the next-day tip.
/// </summary>
public class GoldenMysteryBoxDetail : BaseSubUI
{
    public UILabel UILabel_OwnNum;
    public UILabel UILabel_PriceValue;
    public UILabel UILabel_SecondDayTips;
    public UISprite UISprite_BuyButton;
    public UISprite UISprite_OpenButton;
    public UISprite UISprite_PriceIcon;

    public override void Init()
    {
        base.Init();
        FillUIData();
    }

    /// <summary>
    /// Looks up by child name only the fields still unset, so assigned ones are kept.
    /// </summary>
    public override void FillUIData()
    {
        if (UILabel_OwnNum == null)
        {
            UILabel_OwnNum = NGUIUtils.FindUIObject<UILabel>(gameObject, "OwnNum");
        }

        if (UILabel_PriceValue == null)
        {
            UILabel_PriceValue = NGUIUtils.FindUIObject<UILabel>(gameObject, "PriceValue");
        }

        if (UILabel_SecondDayTips == null)
        {
            UILabel_SecondDayTips = NGUIUtils.FindUIObject<UILabel>(gameObject, "SecondDayTips");
        }

        if (UISprite_BuyButton == null)
        {
            UISprite_BuyButton = NGUIUtils.FindUIObject<UISprite>(gameObject, "BuyButton");
        }

        if (UISprite_OpenButton == null)
        {
            UISprite_OpenButton = NGUIUtils.FindUIObject<UISprite>(gameObject, "OpenButton");
        }

        if (UISprite_PriceIcon == null)
        {
            UISprite_PriceIcon = NGUIUtils.FindUIObject<UISprite>(gameObject, "PriceIcon");
        }
    }
}
