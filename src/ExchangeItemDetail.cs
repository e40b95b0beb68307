/*
 * Binds an exchange entry's price icon, item name, price label and exchange button. Init runs the
 * base initialization and then FillUIData, which searches this object's hierarchy by name for each
 * field still null and leaves fields that are already set alone.
 */
using UnityEngine;

public class ExchangeItemDetail : BaseSubUI 
{
    public UISprite UISprite_PriceIcon;
    public UILabel UILabel_ItemName;
    public UILabel UILabel_ExchangePrice;
    public UISprite UISprite_ExchangeButton;

    public override void Init ()
    {
        base.Init ();
        FillUIData ();
    }

    public override void FillUIData()
    {
        if (UISprite_PriceIcon == null)
        {
            UISprite_PriceIcon = NGUIUtils.FindUIObject<UISprite>(gameObject,"PriceIcon");
        }

        if (UILabel_ItemName == null)
        {
            UILabel_ItemName = NGUIUtils.FindUIObject<UILabel>(gameObject,"ItemName");
        }

        if (UILabel_ExchangePrice == null)
        {
            UILabel_ExchangePrice = NGUIUtils.FindUIObject<UILabel>(gameObject,"ExchangePrice");
        }

        // Only the button's sprite is bound here, and no click handler is attached in this class.
        if (UISprite_ExchangeButton == null)
        {
            UISprite_ExchangeButton = NGUIUtils.FindUIObject<UISprite>(gameObject,"ExchangeButton");
        }
    }
}
