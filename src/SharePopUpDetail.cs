/*
 * Gathers the widgets of a share pop-up: a close button, two share buttons, a background texture,
 * a high score label and a tips label. It also holds the pop-up's controller and camera. Init runs
 * the base initialization, and then FillUIData assigns each field that is still null from
 * NGUIUtils.FindUIObject. Each lookup is keyed by this game object and a child name.
 */
using UnityEngine;

[AddComponentMenu("UICode/SubUI-SharePopUpDetail")]
public class SharePopUpDetail : BasePopUI
{
    #region member properties
    #endregion

    #region member variables

    public SharePopUp SharePopUp_SharePopUp;
    /// <summary>
    /// Found under the name SharePopUp, the same name as the controller field above, but requested
    /// as a UIAnchor.
    /// </summary>
    public UIAnchor UIAnchor_SharePopUp;
    public UICamera UICamera__Camera;
    public UISprite UISprite_CloseButton;
    public UIButton UIButton_CloseButton;
    /// <summary>
    /// CloseButton is requested as three components: UISprite, UIButton and UIButtonScale.
    /// </summary>
    public UIButtonScale UIButtonScale_CloseButton;
    /// <summary>
    /// The two share buttons are kept only as sprites; no UIButton is looked up for them.
    /// </summary>
    public UISprite UISprite_ShareWechatBtn;
    public UISprite UISprite_ShareQQBtn;
    public UITexture UITexture_SharePicBg;
    public UILabel UILabel_HighScoreNum;
    public UILabel UILabel_TipsLab;

    #endregion
    
    #region init functions
    // Use this for initialization
    public override void Init () {
        base.Init();
        FillUIData();
    }
    
    //填充Panel中的所有object
    public override void FillUIData()
    {
        if(SharePopUp_SharePopUp == null)
        {
            SharePopUp_SharePopUp = NGUIUtils.FindUIObject<SharePopUp>(this.gameObject,"SharePopUp");
        }
        if(UIAnchor_SharePopUp == null)
        {
            UIAnchor_SharePopUp = NGUIUtils.FindUIObject<UIAnchor>(this.gameObject,"SharePopUp");
        }
        if(UICamera__Camera == null)
        {
            UICamera__Camera = NGUIUtils.FindUIObject<UICamera>(this.gameObject,"_Camera");
        }
        if(UISprite_CloseButton == null)
        {
            UISprite_CloseButton = NGUIUtils.FindUIObject<UISprite>(this.gameObject,"CloseButton");
        }
        if(UIButton_CloseButton == null)
        {
            UIButton_CloseButton = NGUIUtils.FindUIObject<UIButton>(this.gameObject,"CloseButton");
        }
        if(UIButtonScale_CloseButton == null)
        {
            UIButtonScale_CloseButton = NGUIUtils.FindUIObject<UIButtonScale>(this.gameObject,"CloseButton");
        }
        if(UISprite_ShareWechatBtn == null)
        {
            UISprite_ShareWechatBtn = NGUIUtils.FindUIObject<UISprite>(this.gameObject,"ShareWechatBtn");
        }
        if(UISprite_ShareQQBtn == null)
        {
            UISprite_ShareQQBtn = NGUIUtils.FindUIObject<UISprite>(this.gameObject,"ShareQQBtn");
        }
        if(UITexture_SharePicBg == null)
        {
            UITexture_SharePicBg = NGUIUtils.FindUIObject<UITexture>(this.gameObject,"SharePicBg");
        }
        if(UILabel_HighScoreNum == null)
        {
            UILabel_HighScoreNum = NGUIUtils.FindUIObject<UILabel>(this.gameObject,"HighScoreNum");
        }
        if(UILabel_TipsLab == null)
        {
            UILabel_TipsLab = NGUIUtils.FindUIObject<UILabel>(this.gameObject,"TipsLab");
        }
    }
    #endregion
}
