/*
 * Holds references to the widgets of a PVP shop page and fills in any that are unset when the page
 * initializes. Init runs the base initialization and then FillUIData. FillUIData checks each
 * public field in turn. Only when a field is still null does it assign the result of an
 * NGUIUtils.FindUIObject call, keyed by this component's game object and a child name. Fields
 * already set in the Inspector are kept, and the lookups only fill the gaps. Several fields share
 * one name, such as PointShop, ScrollView and Exchange, so those lookups ask for different
 * component types under the same name.
 */
using UnityEngine;

[AddComponentMenu("UICode/SubUI-PvpShopPageDetail")]
public class PvpShopPageDetail : BasePageUI
{
    #region member properties
    #endregion

    #region member variables

    /// <summary>
    /// Reference to the page's controller component, resolved under the name PvpShopPage like the
    /// widget fields below.
    /// </summary>
    public PvpShopPage PvpShopPage_PvpShopPage;
    public UICamera UICamera__Camera;
    public UIAnchor UIAnchor_Center;
    public UILabel UILabel_PVPShopLabel;
    public UISprite UISprite_PointShop;
    public UIButton UIButton_PointShop;
    public UISprite UISprite_Sprite;
    public UIPanel UIPanel_ScrollView;
    public UIScrollView UIScrollView_ScrollView;
    public UITable UITable_RewardTable;
    public UISprite UISprite_PvpRewardItemUI;
    public UIDragScrollView UIDragScrollView_PvpRewardItemUI;
    public UILabel UILabel_RewardName;
    public UISprite UISprite_RewardIcon;
    public UILabel UILabel_Label;
    public UISprite UISprite_Exchange;
    public UIButton UIButton_Exchange;
    public UIButtonScale UIButtonScale_Exchange;
    public UILabel UILabel_ExchangeLabel;
    public UISprite UISprite_ExchangeSprite;
    public UILabel UILabel_ExchangeLabel1;
    public UISprite UISprite_Bg;
    public UISprite UISprite_Bg1;
    public UISprite UISprite_Bg2;
    public UISprite UISprite_Bg3;

    #endregion
    
    #region init functions
    // Use this for initialization
    public override void Init () {
        // base.Init runs before any lookup, so any code it runs sees these fields with only their
        // Inspector-assigned values.
        base.Init();
        FillUIData();
    }
    
    /// <summary>
    /// Declared without override, unlike FillUIData in the other detail classes here, so it is
    /// reached only through a PvpShopPageDetail reference, as Init does. Each block tests one field
    /// for null before assigning it, so a second call looks up only the fields still left null.
    /// </summary>
    public void FillUIData()
    {
        if(PvpShopPage_PvpShopPage == null)
        {
            PvpShopPage_PvpShopPage = NGUIUtils.FindUIObject<PvpShopPage>(this.gameObject,"PvpShopPage");
        }
        if(UICamera__Camera == null)
        {
            // The child name is searched literally as _Camera, with its leading underscore.
            UICamera__Camera = NGUIUtils.FindUIObject<UICamera>(this.gameObject,"_Camera");
        }
        if(UIAnchor_Center == null)
        {
            UIAnchor_Center = NGUIUtils.FindUIObject<UIAnchor>(this.gameObject,"Center");
        }
        if(UILabel_PVPShopLabel == null)
        {
            UILabel_PVPShopLabel = NGUIUtils.FindUIObject<UILabel>(this.gameObject,"PVPShopLabel");
        }
        if(UISprite_PointShop == null)
        {
            UISprite_PointShop = NGUIUtils.FindUIObject<UISprite>(this.gameObject,"PointShop");
        }
        if(UIButton_PointShop == null)
        {
            // Uses the same name PointShop as the sprite lookup above and differs only in the
            // requested component type.
            UIButton_PointShop = NGUIUtils.FindUIObject<UIButton>(this.gameObject,"PointShop");
        }
        if(UISprite_Sprite == null)
        {
            UISprite_Sprite = NGUIUtils.FindUIObject<UISprite>(this.gameObject,"Sprite");
        }
        if(UIPanel_ScrollView == null)
        {
            UIPanel_ScrollView = NGUIUtils.FindUIObject<UIPanel>(this.gameObject,"ScrollView");
        }
        if(UIScrollView_ScrollView == null)
        {
            // Same name as the UIPanel lookup just above; only the requested component type
            // differs.
            UIScrollView_ScrollView = NGUIUtils.FindUIObject<UIScrollView>(this.gameObject,"ScrollView");
        }
        if(UITable_RewardTable == null)
        {
            UITable_RewardTable = NGUIUtils.FindUIObject<UITable>(this.gameObject,"RewardTable");
        }
        if(UISprite_PvpRewardItemUI == null)
        {
            UISprite_PvpRewardItemUI = NGUIUtils.FindUIObject<UISprite>(this.gameObject,"PvpRewardItemUI");
        }
        if(UIDragScrollView_PvpRewardItemUI == null)
        {
            // PvpRewardItemUI is requested twice, as a UISprite and as a UIDragScrollView.
            UIDragScrollView_PvpRewardItemUI = NGUIUtils.FindUIObject<UIDragScrollView>(this.gameObject,"PvpRewardItemUI");
        }
        if(UILabel_RewardName == null)
        {
            UILabel_RewardName = NGUIUtils.FindUIObject<UILabel>(this.gameObject,"RewardName");
        }
        if(UISprite_RewardIcon == null)
        {
            UISprite_RewardIcon = NGUIUtils.FindUIObject<UISprite>(this.gameObject,"RewardIcon");
        }
        if(UILabel_Label == null)
        {
            UILabel_Label = NGUIUtils.FindUIObject<UILabel>(this.gameObject,"Label");
        }
        if(UISprite_Exchange == null)
        {
            UISprite_Exchange = NGUIUtils.FindUIObject<UISprite>(this.gameObject,"Exchange");
        }
        if(UIButton_Exchange == null)
        {
            UIButton_Exchange = NGUIUtils.FindUIObject<UIButton>(this.gameObject,"Exchange");
        }
        if(UIButtonScale_Exchange == null)
        {
            // Exchange is the third name requested under more than one type, here as UISprite,
            // UIButton and UIButtonScale.
            UIButtonScale_Exchange = NGUIUtils.FindUIObject<UIButtonScale>(this.gameObject,"Exchange");
        }
        if(UILabel_ExchangeLabel == null)
        {
            UILabel_ExchangeLabel = NGUIUtils.FindUIObject<UILabel>(this.gameObject,"ExchangeLabel");
        }
        if(UISprite_ExchangeSprite == null)
        {
            UISprite_ExchangeSprite = NGUIUtils.FindUIObject<UISprite>(this.gameObject,"ExchangeSprite");
        }
        if(UILabel_ExchangeLabel1 == null)
        {
            UILabel_ExchangeLabel1 = NGUIUtils.FindUIObject<UILabel>(this.gameObject,"ExchangeLabel1");
        }
        if(UISprite_Bg == null)
        {
            UISprite_Bg = NGUIUtils.FindUIObject<UISprite>(this.gameObject,"Bg");
        }
        if(UISprite_Bg1 == null)
        {
            UISprite_Bg1 = NGUIUtils.FindUIObject<UISprite>(this.gameObject,"Bg1");
        }
        if(UISprite_Bg2 == null)
        {
            UISprite_Bg2 = NGUIUtils.FindUIObject<UISprite>(this.gameObject,"Bg2");
        }
        if(UISprite_Bg3 == null)
        {
            // This is the last lookup. No field is checked afterwards, so a lookup that yields
            // null leaves that field null without any error raised by this method.
            UISprite_Bg3 = NGUIUtils.FindUIObject<UISprite>(this.gameObject,"Bg3");
        }
    }
    #endregion
}
