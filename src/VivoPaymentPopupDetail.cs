///恭喜您发现了这里有自刷新代码！！！不能再手动改此文件咯

using UnityEngine;

/// <summary>
/// Holds references to a payment popup's script, camera, frame, close button, three payment option
/// sprites and a price label. Init runs the base setup and then FillUIData. FillUIData searches
/// each still-null field by child name and component type, so references set in the inspector
/// survive and repeat calls change nothing that is already set.
/// </summary>
public class VivoPaymentPopupDetail : BasePopUI
{
    public VivoPaymentPopup VivoPaymentPopup_VivoPaymentPopup;
    /// <summary>
    /// Searched under "_Camera"; the field name doubles the underscore for that reason.
    /// </summary>
    public UICamera UICamera__Camera;
    public UISprite UISprite_BaseFrame;
    public UISprite UISprite_CloseButton;
    public UISprite UISprite_VivoPayment;
    public UISprite UISprite_WeChatPayment;
    public UISprite UISprite_NormalPayment;
    public UILabel UILabel_PriceBgLab;

    public override void Init()
    {
        base.Init();
        FillUIData();
    }

    public override void FillUIData()
    {
        // Like every block here, the search runs only while the field is null.
        if(VivoPaymentPopup_VivoPaymentPopup == null)
        {
            VivoPaymentPopup_VivoPaymentPopup = NGUIUtils.FindUIObject<VivoPaymentPopup>(gameObject, "VivoPaymentPopup");
        }
        if(UICamera__Camera == null)
        {
            UICamera__Camera = NGUIUtils.FindUIObject<UICamera>(gameObject, "_Camera");
        }
        if(UISprite_BaseFrame == null)
        {
            UISprite_BaseFrame = NGUIUtils.FindUIObject<UISprite>(gameObject, "BaseFrame");
        }
        if(UISprite_CloseButton == null)
        {
            UISprite_CloseButton = NGUIUtils.FindUIObject<UISprite>(gameObject, "CloseButton");
        }
        // The three payment option sprites are searched independently, each under its own name;
        // nothing in this class chooses between them.
        if(UISprite_VivoPayment == null)
        {
            UISprite_VivoPayment = NGUIUtils.FindUIObject<UISprite>(gameObject, "VivoPayment");
        }
        if(UISprite_WeChatPayment == null)
        {
            UISprite_WeChatPayment = NGUIUtils.FindUIObject<UISprite>(gameObject, "WeChatPayment");
        }
        if(UISprite_NormalPayment == null)
        {
            UISprite_NormalPayment = NGUIUtils.FindUIObject<UISprite>(gameObject, "NormalPayment");
        }
        if(UILabel_PriceBgLab == null)
        {
            // The price label is found under "PriceBgLab"; this class never sets its text.
            UILabel_PriceBgLab = NGUIUtils.FindUIObject<UILabel>(gameObject, "PriceBgLab");
        }
    }

}
