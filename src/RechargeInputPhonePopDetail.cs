/*
 * Collects the widgets of a recharge pop-up: two text inputs, a value label, a confirm button and
 * a wrong-input tip label. Any left unset are linked when Init runs. Init calls the base
 * initialization and then FillUIData. FillUIData assigns each null field from
 * NGUIUtils.FindUIObject, using this game object and the child name written in the call. It skips
 * fields already set in the Inspector.
 */
using UnityEngine;

[AddComponentMenu("UICode/SubUI-RechargeInputPhonePopDetail")]
public class RechargeInputPhonePopDetail : BasePopUI
{
    #region member properties
    #endregion

    #region member variables

    public RechargeInputPhonePop RechargeInputPhonePop_RechargeInputPhonePop;
    public UISprite UISprite_BaseFrame;
    public UIAnchor UIAnchor_AnchorTop;
    public UILabel UILabel_Title;
    public UIAnchor UIAnchor_AnchorTopRight;
    public UISprite UISprite_CloseButton;
    public UIAnchor UIAnchor_AnchorCenter;
    /// <summary>
    /// Two separate input fields, InputItem1 and InputItem2, are kept. InputBar and Value each have
    /// a single field rather than one per input.
    /// </summary>
    public UIInput UIInput_InputItem1;
    public UISprite UISprite_InputBar;
    public UILabel UILabel_Value;
    public UIInput UIInput_InputItem2;
    public UIAnchor UIAnchor_AnchorBottom;
    public UISprite UISprite_YesButton;
    public UILabel UILabel_YesButtonLabel;
    public UILabel UILabel_WrongTips;
    public UICamera UICamera__Camera;

    #endregion
    
    #region init functions
    // Use this for initialization
    public override void Init () {
        // Running the base initialization first means it sees only the Inspector-set values in
        // these fields.
        base.Init();
        FillUIData();
    }
    
    //填充Panel中的所有object
    public override void FillUIData()
    {
        if(RechargeInputPhonePop_RechargeInputPhonePop == null)
        {
            RechargeInputPhonePop_RechargeInputPhonePop = NGUIUtils.FindUIObject<RechargeInputPhonePop>(this.gameObject,"RechargeInputPhonePop");
        }
        if(UISprite_BaseFrame == null)
        {
            UISprite_BaseFrame = NGUIUtils.FindUIObject<UISprite>(this.gameObject,"BaseFrame");
        }
        if(UIAnchor_AnchorTop == null)
        {
            UIAnchor_AnchorTop = NGUIUtils.FindUIObject<UIAnchor>(this.gameObject,"AnchorTop");
        }
        if(UILabel_Title == null)
        {
            UILabel_Title = NGUIUtils.FindUIObject<UILabel>(this.gameObject,"Title");
        }
        if(UIAnchor_AnchorTopRight == null)
        {
            UIAnchor_AnchorTopRight = NGUIUtils.FindUIObject<UIAnchor>(this.gameObject,"AnchorTopRight");
        }
        if(UISprite_CloseButton == null)
        {
            UISprite_CloseButton = NGUIUtils.FindUIObject<UISprite>(this.gameObject,"CloseButton");
        }
        if(UIAnchor_AnchorCenter == null)
        {
            UIAnchor_AnchorCenter = NGUIUtils.FindUIObject<UIAnchor>(this.gameObject,"AnchorCenter");
        }
        if(UIInput_InputItem1 == null)
        {
            UIInput_InputItem1 = NGUIUtils.FindUIObject<UIInput>(this.gameObject,"InputItem1");
        }
        if(UISprite_InputBar == null)
        {
            UISprite_InputBar = NGUIUtils.FindUIObject<UISprite>(this.gameObject,"InputBar");
        }
        if(UILabel_Value == null)
        {
            UILabel_Value = NGUIUtils.FindUIObject<UILabel>(this.gameObject,"Value");
        }
        if(UIInput_InputItem2 == null)
        {
            UIInput_InputItem2 = NGUIUtils.FindUIObject<UIInput>(this.gameObject,"InputItem2");
        }
        if(UIAnchor_AnchorBottom == null)
        {
            UIAnchor_AnchorBottom = NGUIUtils.FindUIObject<UIAnchor>(this.gameObject,"AnchorBottom");
        }
        if(UISprite_YesButton == null)
        {
            UISprite_YesButton = NGUIUtils.FindUIObject<UISprite>(this.gameObject,"YesButton");
        }
        if(UILabel_YesButtonLabel == null)
        {
            UILabel_YesButtonLabel = NGUIUtils.FindUIObject<UILabel>(this.gameObject,"YesButtonLabel");
        }
        if(UILabel_WrongTips == null)
        {
            // WrongTips is only located here; nothing in this class sets its text or visibility.
            UILabel_WrongTips = NGUIUtils.FindUIObject<UILabel>(this.gameObject,"WrongTips");
        }
        if(UICamera__Camera == null)
        {
            // The camera is looked up by the literal name _Camera, and this is the last of the
            // lookups.
            UICamera__Camera = NGUIUtils.FindUIObject<UICamera>(this.gameObject,"_Camera");
        }
    }
    #endregion
}
