/*
 * Gives the grading rank pop-up typed references to its child widgets. Init runs the base
 * initialisation and then FillUIData, which finds each still-empty field through
 * NGUIUtils.FindUIObject, using the field name after its type prefix as the child name. Several
 * children are looked up twice, once per component type, so one child name feeds two fields.
 */
using UnityEngine;

/// <summary>
/// Binds the grading rank pop-up's widgets: the three rank tabs, the rank grids, the own-rank panel, the tips and the ad banner.
/// </summary>
public class GradingRankPopUpDetail : BasePopUI
{
    public DrarolixTableGrid DrarolixTableGrid_MyGrid;
    public DrarolixTableGrid DrarolixTableGrid_NormalGrid;
    /// <summary>
    /// The ad banner uses five fields: the button and its sprite, both found under the child name
    /// AdBannerBtn, plus a gray sprite, a label and the banner texture.
    /// </summary>
    public UIButton UIButton_AdBannerBtn;
    /// <summary>
    /// Each of the three tabs has a button and a sprite, both found under the tab's own child name,
    /// and a background sprite under that name plus Bg.
    /// </summary>
    public UIButton UIButton_FriendTab;
    public UIButton UIButton_MyTab;
    public UIButton UIButton_NormalTab;
    public UILabel UILabel_AdBannerBtnLab;
    public UILabel UILabel_FriendTips;
    public UILabel UILabel_LabelGray;
    public UILabel UILabel_MyInfoTips;
    public UILabel UILabel_Tips;
    public UIPanel UIPanel_MyRankInfo;
    public UIPanel UIPanel_RankItemTrans;
    public UISprite UISprite_AdBannerBtn;
    public UISprite UISprite_AdBannerBtnGray;
    public UISprite UISprite_CloseButton;
    public UISprite UISprite_FriendTab;
    public UISprite UISprite_FriendTabBg;
    public UISprite UISprite_MyTab;
    public UISprite UISprite_MyTabBg;
    public UISprite UISprite_NormalTab;
    public UISprite UISprite_NormalTabBg;
    public UITexture UITexture_AdBanner;

    /// <summary>
    /// FillUIData runs inside Init, so code that runs after Init finds the lookups already done.
    /// </summary>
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
        if (DrarolixTableGrid_MyGrid == null)
        {
            DrarolixTableGrid_MyGrid = NGUIUtils.FindUIObject<DrarolixTableGrid>(gameObject, "MyGrid");
        }

        if (DrarolixTableGrid_NormalGrid == null)
        {
            DrarolixTableGrid_NormalGrid = NGUIUtils.FindUIObject<DrarolixTableGrid>(gameObject, "NormalGrid");
        }

        // The UISprite lookup below uses this same name, AdBannerBtn, so renaming the child means
        // changing both strings.
        if (UIButton_AdBannerBtn == null)
        {
            UIButton_AdBannerBtn = NGUIUtils.FindUIObject<UIButton>(gameObject, "AdBannerBtn");
        }

        if (UIButton_FriendTab == null)
        {
            // FriendTab, MyTab and NormalTab are each also looked up as a UISprite further down,
            // so a renamed tab child needs both of its lookups changed.
            UIButton_FriendTab = NGUIUtils.FindUIObject<UIButton>(gameObject, "FriendTab");
        }

        if (UIButton_MyTab == null)
        {
            UIButton_MyTab = NGUIUtils.FindUIObject<UIButton>(gameObject, "MyTab");
        }

        if (UIButton_NormalTab == null)
        {
            UIButton_NormalTab = NGUIUtils.FindUIObject<UIButton>(gameObject, "NormalTab");
        }

        if (UILabel_AdBannerBtnLab == null)
        {
            UILabel_AdBannerBtnLab = NGUIUtils.FindUIObject<UILabel>(gameObject, "AdBannerBtnLab");
        }

        if (UILabel_FriendTips == null)
        {
            UILabel_FriendTips = NGUIUtils.FindUIObject<UILabel>(gameObject, "FriendTips");
        }

        if (UILabel_LabelGray == null)
        {
            UILabel_LabelGray = NGUIUtils.FindUIObject<UILabel>(gameObject, "LabelGray");
        }

        if (UILabel_MyInfoTips == null)
        {
            UILabel_MyInfoTips = NGUIUtils.FindUIObject<UILabel>(gameObject, "MyInfoTips");
        }

        if (UILabel_Tips == null)
        {
            UILabel_Tips = NGUIUtils.FindUIObject<UILabel>(gameObject, "Tips");
        }

        if (UIPanel_MyRankInfo == null)
        {
            UIPanel_MyRankInfo = NGUIUtils.FindUIObject<UIPanel>(gameObject, "MyRankInfo");
        }

        if (UIPanel_RankItemTrans == null)
        {
            UIPanel_RankItemTrans = NGUIUtils.FindUIObject<UIPanel>(gameObject, "RankItemTrans");
        }

        if (UISprite_AdBannerBtn == null)
        {
            UISprite_AdBannerBtn = NGUIUtils.FindUIObject<UISprite>(gameObject, "AdBannerBtn");
        }

        if (UISprite_AdBannerBtnGray == null)
        {
            UISprite_AdBannerBtnGray = NGUIUtils.FindUIObject<UISprite>(gameObject, "AdBannerBtnGray");
        }

        if (UISprite_CloseButton == null)
        {
            UISprite_CloseButton = NGUIUtils.FindUIObject<UISprite>(gameObject, "CloseButton");
        }

        if (UISprite_FriendTab == null)
        {
            UISprite_FriendTab = NGUIUtils.FindUIObject<UISprite>(gameObject, "FriendTab");
        }

        if (UISprite_FriendTabBg == null)
        {
            // The Bg sprites have children of their own, so they stay separate from the tab
            // sprites found under the tab names.
            UISprite_FriendTabBg = NGUIUtils.FindUIObject<UISprite>(gameObject, "FriendTabBg");
        }

        if (UISprite_MyTab == null)
        {
            UISprite_MyTab = NGUIUtils.FindUIObject<UISprite>(gameObject, "MyTab");
        }

        if (UISprite_MyTabBg == null)
        {
            UISprite_MyTabBg = NGUIUtils.FindUIObject<UISprite>(gameObject, "MyTabBg");
        }

        if (UISprite_NormalTab == null)
        {
            UISprite_NormalTab = NGUIUtils.FindUIObject<UISprite>(gameObject, "NormalTab");
        }

        if (UISprite_NormalTabBg == null)
        {
            UISprite_NormalTabBg = NGUIUtils.FindUIObject<UISprite>(gameObject, "NormalTabBg");
        }

        // Each lookup writes only its own field and reads no other field, so the order of these
        // blocks does not matter and a new widget can be added anywhere.
        if (UITexture_AdBanner == null)
        {
            UITexture_AdBanner = NGUIUtils.FindUIObject<UITexture>(gameObject, "AdBanner");
        }
    }
}
