/*
 * Resolves the widgets of one effect item: an icon, a background and foreground sprite pair, a
 * price group with an icon and a value, and an owned-count group. Init runs the base
 * initialization and then FillUIData. FillUIData fills each field that is still null through
 * NGUIUtils.FindUIObject on this object's hierarchy, using the name paired with that field, and
 * leaves values assigned earlier untouched.
 */
using UnityEngine;

public class EffectProcessItemDetail : BaseSubUI 
{
    public EffectProcessItem EffectProcessItem_EffectProcessItem;
    public TweenPosition TweenPosition_root;
    public UISprite UISprite_Icon;
    public UISprite UISprite_Backround;
    public UISprite UISprite_Foreground;
    public UIWidget UIWidget_PriceContainer;
    public UISprite UISprite_PriceIcon;
    public UILabel UILabel_PriceValue;
    public UIWidget UIWidget_OwnContainer;
    public UILabel UILabel_OwnNum;

    public override void Init ()
    {
        base.Init ();
        FillUIData ();
    }

    public override void FillUIData()
    {
        if (EffectProcessItem_EffectProcessItem == null)
        {
            EffectProcessItem_EffectProcessItem = NGUIUtils.FindUIObject<EffectProcessItem>(gameObject,"EffectProcessItem");
        }

        if (TweenPosition_root == null)
        {
            // The TweenPosition is looked up on the object named "root" in this hierarchy. If the
            // field is still null afterwards, the next FillUIData call searches again.
            TweenPosition_root = NGUIUtils.FindUIObject<TweenPosition>(gameObject,"root");
        }

        if (UISprite_Icon == null)
        {
            UISprite_Icon = NGUIUtils.FindUIObject<UISprite>(gameObject,"Icon");
        }

        if (UISprite_Backround == null)
        {
            // The key is spelled "Backround" and must match the hierarchy object's name as
            // written.
            UISprite_Backround = NGUIUtils.FindUIObject<UISprite>(gameObject,"Backround");
        }

        if (UISprite_Foreground == null)
        {
            UISprite_Foreground = NGUIUtils.FindUIObject<UISprite>(gameObject,"Foreground");
        }

        if (UIWidget_PriceContainer == null)
        {
            UIWidget_PriceContainer = NGUIUtils.FindUIObject<UIWidget>(gameObject,"PriceContainer");
        }

        if (UISprite_PriceIcon == null)
        {
            UISprite_PriceIcon = NGUIUtils.FindUIObject<UISprite>(gameObject,"PriceIcon");
        }

        if (UILabel_PriceValue == null)
        {
            UILabel_PriceValue = NGUIUtils.FindUIObject<UILabel>(gameObject,"PriceValue");
        }

        if (UIWidget_OwnContainer == null)
        {
            UIWidget_OwnContainer = NGUIUtils.FindUIObject<UIWidget>(gameObject,"OwnContainer");
        }

        if (UILabel_OwnNum == null)
        {
            UILabel_OwnNum = NGUIUtils.FindUIObject<UILabel>(gameObject,"OwnNum");
        }
    }
}
