/*
 * Wires up a sign-in pop-up. Its parts are a day item, a table, sign and cannot-sign buttons, a
 * super reward sprite with its shadow, banner labels and an icon, and a background sprite with an
 * alpha tween. Init runs the base initialization and then FillUIData. FillUIData sets each field
 * that is still null to the NGUIUtils.FindUIObject result for this game object and a child name.
 * Links assigned in the Inspector are not replaced here.
 */
using UnityEngine;

[AddComponentMenu("UICode/SubUI-SignPopUpDetail")]
public class SignPopUpDetail : BasePopUI
{
    #region member properties
    #endregion

    #region member variables

    public SignPopUp SignPopUp_SignPopUp;
    public UISprite UISprite_bgEffect;
    /// <summary>
    /// The alpha tween is requested under the same name, bgEffect, as the sprite above.
    /// </summary>
    public TweenAlpha TweenAlpha_bgEffect;
    public UISprite UISprite_DayItemUI;
    /// <summary>
    /// Only one DayItemUI is referenced here; both its sprite and its DayItemUI component are
    /// requested under that name.
    /// </summary>
    public DayItemUI DayItemUI_DayItemUI;
    public UISprite UISprite_CloseButton;
    public UIButtonScale UIButtonScale_CloseButton;
    public UITable UITable_Table;
    public UIButtonScale UIButtonScale_SignButton;
    /// <summary>
    /// The sign button has no UIButton or UISprite field, only a UIButtonScale and a UIWidget. The
    /// cannot-sign button is held the same way.
    /// </summary>
    public UIWidget UIWidget_SignButton;
    public UISprite UISprite_SuperReward;
    public UISprite UISprite_SuperRewardShadow;
    public UIButtonScale UIButtonScale_CanNotSignButton;
    public UIWidget UIWidget_CanNotSignButton;
    public UILabel UILabel_Banner;
    public UILabel UILabel_BannerName;
    public UILabel UILabel_BannerDay;
    public UISprite UISprite_BannerIcon;

    #endregion
    
    #region init functions
    // Use this for initialization
    public override void Init () {
        // The base initialization runs first, then the lookups.
        base.Init();
        FillUIData();
    }
    
    //填充Panel中的所有object
    public override void FillUIData()
    {
        if(SignPopUp_SignPopUp == null)
        {
            SignPopUp_SignPopUp = NGUIUtils.FindUIObject<SignPopUp>(this.gameObject,"SignPopUp");
        }
        if(UISprite_bgEffect == null)
        {
            UISprite_bgEffect = NGUIUtils.FindUIObject<UISprite>(this.gameObject,"bgEffect");
        }
        if(TweenAlpha_bgEffect == null)
        {
            TweenAlpha_bgEffect = NGUIUtils.FindUIObject<TweenAlpha>(this.gameObject,"bgEffect");
        }
        if(UISprite_DayItemUI == null)
        {
            UISprite_DayItemUI = NGUIUtils.FindUIObject<UISprite>(this.gameObject,"DayItemUI");
        }
        if(DayItemUI_DayItemUI == null)
        {
            DayItemUI_DayItemUI = NGUIUtils.FindUIObject<DayItemUI>(this.gameObject,"DayItemUI");
        }
        if(UISprite_CloseButton == null)
        {
            UISprite_CloseButton = NGUIUtils.FindUIObject<UISprite>(this.gameObject,"CloseButton");
        }
        if(UIButtonScale_CloseButton == null)
        {
            UIButtonScale_CloseButton = NGUIUtils.FindUIObject<UIButtonScale>(this.gameObject,"CloseButton");
        }
        if(UITable_Table == null)
        {
            UITable_Table = NGUIUtils.FindUIObject<UITable>(this.gameObject,"Table");
        }
        if(UIButtonScale_SignButton == null)
        {
            UIButtonScale_SignButton = NGUIUtils.FindUIObject<UIButtonScale>(this.gameObject,"SignButton");
        }
        if(UIWidget_SignButton == null)
        {
            UIWidget_SignButton = NGUIUtils.FindUIObject<UIWidget>(this.gameObject,"SignButton");
        }
        if(UISprite_SuperReward == null)
        {
            UISprite_SuperReward = NGUIUtils.FindUIObject<UISprite>(this.gameObject,"SuperReward");
        }
        if(UISprite_SuperRewardShadow == null)
        {
            UISprite_SuperRewardShadow = NGUIUtils.FindUIObject<UISprite>(this.gameObject,"SuperRewardShadow");
        }
        if(UIButtonScale_CanNotSignButton == null)
        {
            UIButtonScale_CanNotSignButton = NGUIUtils.FindUIObject<UIButtonScale>(this.gameObject,"CanNotSignButton");
        }
        if(UIWidget_CanNotSignButton == null)
        {
            UIWidget_CanNotSignButton = NGUIUtils.FindUIObject<UIWidget>(this.gameObject,"CanNotSignButton");
        }
        if(UILabel_Banner == null)
        {
            UILabel_Banner = NGUIUtils.FindUIObject<UILabel>(this.gameObject,"Banner");
        }
        if(UILabel_BannerName == null)
        {
            UILabel_BannerName = NGUIUtils.FindUIObject<UILabel>(this.gameObject,"BannerName");
        }
        if(UILabel_BannerDay == null)
        {
            UILabel_BannerDay = NGUIUtils.FindUIObject<UILabel>(this.gameObject,"BannerDay");
        }
        if(UISprite_BannerIcon == null)
        {
            // BannerIcon is the last lookup; once it returns, every field has been checked exactly
            // once.
            UISprite_BannerIcon = NGUIUtils.FindUIObject<UISprite>(this.gameObject,"BannerIcon");
        }
    }
    #endregion
}
