///恭喜您发现了这里有自刷新代码！！！不能再手动改此文件咯

using UnityEngine;

/// <summary>
/// Holds references to a webpage popup's camera, background texture with its scale tween, and close
/// button components. Init runs the base setup and then FillUIData. FillUIData fills only null
/// fields by child name and component type.
/// </summary>
public class WebpagePopUpDetail : BasePopUI
{
    public UICamera UICamera__Camera;
    public UITexture UITexture_Bg;
    public TweenScale TweenScale_Bg;
    public UISprite UISprite_CloseButton;
    public UIButton UIButton_CloseButton;
    public UIButtonScale UIButtonScale_CloseButton;

    public override void Init()
    {
        base.Init();
        FillUIData();
    }

    /// <summary>
    /// Called from Init after the base setup; each lookup is skipped when its field already holds a
    /// reference.
    /// </summary>
    public void FillUIData()
    {
        if(UICamera__Camera == null)
        {
            UICamera__Camera = NGUIUtils.FindUIObject<UICamera>(gameObject, "_Camera");
        }
        if(UITexture_Bg == null)
        {
            UITexture_Bg = NGUIUtils.FindUIObject<UITexture>(gameObject, "Bg");
        }
        // "Bg" backs both the UITexture and this TweenScale.
        if(TweenScale_Bg == null)
        {
            TweenScale_Bg = NGUIUtils.FindUIObject<TweenScale>(gameObject, "Bg");
        }
        if(UISprite_CloseButton == null)
        {
            UISprite_CloseButton = NGUIUtils.FindUIObject<UISprite>(gameObject, "CloseButton");
        }
        // "CloseButton" is searched three times, for UISprite, UIButton and UIButtonScale, so all
        // three references come from one name.
        if(UIButton_CloseButton == null)
        {
            UIButton_CloseButton = NGUIUtils.FindUIObject<UIButton>(gameObject, "CloseButton");
        }
        if(UIButtonScale_CloseButton == null)
        {
            UIButtonScale_CloseButton = NGUIUtils.FindUIObject<UIButtonScale>(gameObject, "CloseButton");
        }
    }

}
