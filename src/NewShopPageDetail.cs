/*
 * Holds references to the NGUI widgets of the shop page and fills in any that are still empty when
 * Init runs. Init calls base.Init and then FillUIData. For each field that is null, FillUIData
 * calls NGUIUtils.FindUIObject with this component's gameObject, the field's component type and a
 * node name, and stores the result in that field. Several fields pass the same name with different
 * types, so one node is expected to carry several components, such as a sprite and a button.
 */
using UnityEngine;

/***** 该脚本由机器自动生成，不要手动修改！****/
///   @brief
/// 新商城页面详情 NewShopPageDetail
/// </summary>
public class NewShopPageDetail : BasePageUI
{
	/// <summary>
	/// Filled by the first block of FillUIData, looked up under the name NewShopPage as a
	/// NewShopPage component.
	/// </summary>
	public NewShopPage NewShopPage_NewShopPage;
	/// <summary>
	/// The diamond, gold and gift-bag tabs each get three fields: a sprite and a button looked up
	/// under the same tab name, and a sprite from a separate node whose name ends in Bg.
	/// </summary>
	public UISprite UISprite_ShopTabDiamond;
	public UIButton UIButton_ShopTabDiamond;
	public UISprite UISprite_ShopTabDiamondBg;
	public UISprite UISprite_ShopTabGold;
	public UIButton UIButton_ShopTabGold;
	public UISprite UISprite_ShopTabGoldBg;
	public UISprite UISprite_ShopTabGiftbag;
	public UIButton UIButton_ShopTabGiftbag;
	public UISprite UISprite_ShopTabGiftbagBg;
	/// <summary>
	/// Each of the three banner textures has its own field and its own lookup, under the names
	/// AdBanner1 to AdBanner3.
	/// </summary>
	public UITexture UITexture_AdBanner1;
	public UITexture UITexture_AdBanner2;
	public UITexture UITexture_AdBanner3;
	/// <summary>
	/// Both this panel and the scroll view below are looked up under the one name ScrollView.
	/// </summary>
	public UIPanel UIPanel_ScrollView;
	public UIScrollView UIScrollView_ScrollView;
	public UITable UITable_ShopTable;
	/// <summary>
	/// The item fields from NewShopItem through ShopItemButtonGray are single references, so each
	/// holds one lookup result for its name, not one entry per row of the table.
	/// </summary>
	public UISprite UISprite_NewShopItem;
	public UISprite UISprite_ShopItemIcon;
	public UISprite UISprite_ShopItemLittleIcon;
	public UILabel UILabel_ShopItemNum;
	public UISprite UISprite_ShopItemButton;
	public UIButton UIButton_ShopItemButton;
	public UIButtonScale UIButtonScale_ShopItemButton;
	public UILabel UILabel_ShopItemCostLab;
	public UILabel UILabel_ShopItemNameLabel;
	public UILabel UILabel_ShopItemNameShadow;
	public UISprite UISprite_ShopItemButtonGray;
	public UISprite UISprite_Line;
	/// <summary>
	/// The sprite, button scale and button for AdBannerBtn are three components fetched from the
	/// one node with that name.
	/// </summary>
	public UISprite UISprite_AdBannerBtn;
	public UIButtonScale UIButtonScale_AdBannerBtn;
	public UIButton UIButton_AdBannerBtn;
	public UILabel UILabel_Label;
	public UISprite UISprite_AdBannerBtnGray;
	public UILabel UILabel_LabelGray;
	/// <summary>
	/// The double underscore comes from the node name _Camera, which itself starts with an
	/// underscore.
	/// </summary>
	public UICamera UICamera__Camera;

	/// <summary>
	/// base.Init runs before FillUIData, so the fields are not yet filled by this call while
	/// base.Init is running.
	/// </summary>
	public override void Init()
	{
		base.Init();
		FillUIData();
	}

	/// <summary>
	/// Each block only assigns a field that is still null, so a reference set before this call is
	/// kept, and calling again retries only the fields still missing. A lookup that yields null
	/// leaves its field null, and the following blocks still run.
	/// </summary>
	public void FillUIData()
	{
		if(NewShopPage_NewShopPage == null) {
			NewShopPage_NewShopPage = NGUIUtils.FindUIObject<NewShopPage>(gameObject, "NewShopPage");
		}
		if(UISprite_ShopTabDiamond == null) {
			UISprite_ShopTabDiamond = NGUIUtils.FindUIObject<UISprite>(gameObject, "ShopTabDiamond");
		}
		if(UIButton_ShopTabDiamond == null) {
			// Same name as the sprite lookup above, but a separate call is needed for each
			// component type.
			UIButton_ShopTabDiamond = NGUIUtils.FindUIObject<UIButton>(gameObject, "ShopTabDiamond");
		}
		if(UISprite_ShopTabDiamondBg == null) {
			UISprite_ShopTabDiamondBg = NGUIUtils.FindUIObject<UISprite>(gameObject, "ShopTabDiamondBg");
		}
		if(UISprite_ShopTabGold == null) {
			UISprite_ShopTabGold = NGUIUtils.FindUIObject<UISprite>(gameObject, "ShopTabGold");
		}
		if(UIButton_ShopTabGold == null) {
			UIButton_ShopTabGold = NGUIUtils.FindUIObject<UIButton>(gameObject, "ShopTabGold");
		}
		if(UISprite_ShopTabGoldBg == null) {
			UISprite_ShopTabGoldBg = NGUIUtils.FindUIObject<UISprite>(gameObject, "ShopTabGoldBg");
		}
		if(UISprite_ShopTabGiftbag == null) {
			UISprite_ShopTabGiftbag = NGUIUtils.FindUIObject<UISprite>(gameObject, "ShopTabGiftbag");
		}
		if(UIButton_ShopTabGiftbag == null) {
			UIButton_ShopTabGiftbag = NGUIUtils.FindUIObject<UIButton>(gameObject, "ShopTabGiftbag");
		}
		if(UISprite_ShopTabGiftbagBg == null) {
			UISprite_ShopTabGiftbagBg = NGUIUtils.FindUIObject<UISprite>(gameObject, "ShopTabGiftbagBg");
		}
		if(UITexture_AdBanner1 == null) {
			UITexture_AdBanner1 = NGUIUtils.FindUIObject<UITexture>(gameObject, "AdBanner1");
		}
		if(UITexture_AdBanner2 == null) {
			UITexture_AdBanner2 = NGUIUtils.FindUIObject<UITexture>(gameObject, "AdBanner2");
		}
		if(UITexture_AdBanner3 == null) {
			UITexture_AdBanner3 = NGUIUtils.FindUIObject<UITexture>(gameObject, "AdBanner3");
		}
		if(UIPanel_ScrollView == null) {
			UIPanel_ScrollView = NGUIUtils.FindUIObject<UIPanel>(gameObject, "ScrollView");
		}
		if(UIScrollView_ScrollView == null) {
			UIScrollView_ScrollView = NGUIUtils.FindUIObject<UIScrollView>(gameObject, "ScrollView");
		}
		if(UITable_ShopTable == null) {
			UITable_ShopTable = NGUIUtils.FindUIObject<UITable>(gameObject, "ShopTable");
		}
		if(UISprite_NewShopItem == null) {
			UISprite_NewShopItem = NGUIUtils.FindUIObject<UISprite>(gameObject, "NewShopItem");
		}
		if(UISprite_ShopItemIcon == null) {
			UISprite_ShopItemIcon = NGUIUtils.FindUIObject<UISprite>(gameObject, "ShopItemIcon");
		}
		if(UISprite_ShopItemLittleIcon == null) {
			UISprite_ShopItemLittleIcon = NGUIUtils.FindUIObject<UISprite>(gameObject, "ShopItemLittleIcon");
		}
		if(UILabel_ShopItemNum == null) {
			UILabel_ShopItemNum = NGUIUtils.FindUIObject<UILabel>(gameObject, "ShopItemNum");
		}
		if(UISprite_ShopItemButton == null) {
			UISprite_ShopItemButton = NGUIUtils.FindUIObject<UISprite>(gameObject, "ShopItemButton");
		}
		if(UIButton_ShopItemButton == null) {
			UIButton_ShopItemButton = NGUIUtils.FindUIObject<UIButton>(gameObject, "ShopItemButton");
		}
		if(UIButtonScale_ShopItemButton == null) {
			UIButtonScale_ShopItemButton = NGUIUtils.FindUIObject<UIButtonScale>(gameObject, "ShopItemButton");
		}
		if(UILabel_ShopItemCostLab == null) {
			UILabel_ShopItemCostLab = NGUIUtils.FindUIObject<UILabel>(gameObject, "ShopItemCostLab");
		}
		if(UILabel_ShopItemNameLabel == null) {
			UILabel_ShopItemNameLabel = NGUIUtils.FindUIObject<UILabel>(gameObject, "ShopItemNameLabel");
		}
		if(UILabel_ShopItemNameShadow == null) {
			UILabel_ShopItemNameShadow = NGUIUtils.FindUIObject<UILabel>(gameObject, "ShopItemNameShadow");
		}
		if(UISprite_ShopItemButtonGray == null) {
			UISprite_ShopItemButtonGray = NGUIUtils.FindUIObject<UISprite>(gameObject, "ShopItemButtonGray");
		}
		if(UISprite_Line == null) {
			UISprite_Line = NGUIUtils.FindUIObject<UISprite>(gameObject, "Line");
		}
		if(UISprite_AdBannerBtn == null) {
			UISprite_AdBannerBtn = NGUIUtils.FindUIObject<UISprite>(gameObject, "AdBannerBtn");
		}
		if(UIButtonScale_AdBannerBtn == null) {
			UIButtonScale_AdBannerBtn = NGUIUtils.FindUIObject<UIButtonScale>(gameObject, "AdBannerBtn");
		}
		if(UIButton_AdBannerBtn == null) {
			UIButton_AdBannerBtn = NGUIUtils.FindUIObject<UIButton>(gameObject, "AdBannerBtn");
		}
		if(UILabel_Label == null) {
			UILabel_Label = NGUIUtils.FindUIObject<UILabel>(gameObject, "Label");
		}
		if(UISprite_AdBannerBtnGray == null) {
			UISprite_AdBannerBtnGray = NGUIUtils.FindUIObject<UISprite>(gameObject, "AdBannerBtnGray");
		}
		if(UILabel_LabelGray == null) {
			UILabel_LabelGray = NGUIUtils.FindUIObject<UILabel>(gameObject, "LabelGray");
		}
		if(UICamera__Camera == null) {
			// The name passed here includes the leading underscore; _Camera is also the name used
			// by PointShopPageDetail.
			UICamera__Camera = NGUIUtils.FindUIObject<UICamera>(gameObject, "_Camera");
		}
	}
}
