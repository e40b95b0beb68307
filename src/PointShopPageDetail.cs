/*
 * Holds references to the widgets of the point shop page and fills in any that are null when Init
 * runs. Unlike the page classes above, it derives from BaseUIDetail. Init calls base.Init and then
 * the overriding FillUIData, which calls NGUIUtils.FindUIObject for each empty field with this
 * gameObject, the component type and a node name. The reward-row names it looks up are the same
 * ones PointRewardItemUIDetail uses, so this class also holds single references to one matching
 * row.
 */
using UnityEngine;

/***** 该脚本由机器自动生成，不要手动修改！****/
///   @brief
/// PointShopPage的收集的对象 PointShopPageDetail
/// </summary>
public class PointShopPageDetail : BaseUIDetail
{
	public PointShopPage PointShopPage_PointShopPage;
	/// <summary>
	/// The double underscore comes from the node name _Camera, which starts with an underscore.
	/// </summary>
	public UICamera UICamera__Camera;
	public UIAnchor UIAnchor_Center;
	public UILabel UILabel_PointShopLabel;
	public UISprite UISprite_RewardBg;
	public UISprite UISprite_Sprite;
	public UILabel UILabel_Label;
	public UILabel UILabel_Loading;
	public UISprite UISprite_Loadingimg;
	/// <summary>
	/// Looked up on the Loadingimg node as a rotate_object component, beside the UISprite of that
	/// node.
	/// </summary>
	public rotate_object rotate_object_Loadingimg;
	/// <summary>
	/// Each of the three lottery buttons has a sprite field and a button field, both from the node
	/// LotteryButton1, LotteryButton2 or LotteryButton3.
	/// </summary>
	public UISprite UISprite_LotteryButton1;
	public UIButton UIButton_LotteryButton1;
	public UISprite UISprite_LotteryButton2;
	public UIButton UIButton_LotteryButton2;
	public UISprite UISprite_LotteryButton3;
	public UIButton UIButton_LotteryButton3;
	/// <summary>
	/// Both the panel and the scroll view come from the one node named ScrollView.
	/// </summary>
	public UIPanel UIPanel_ScrollView;
	public UIScrollView UIScrollView_ScrollView;
	public UITable UITable_RewardTable;
	/// <summary>
	/// From here to ExchangeSprite the fields repeat the names looked up by
	/// PointRewardItemUIDetail. Each holds one result, not one per row of RewardTable.
	/// </summary>
	public UISprite UISprite_PointRewardItemUI;
	/// <summary>
	/// UIDragScrollView on the PointRewardItemUI node, looked up separately from the sprite of that
	/// node.
	/// </summary>
	public UIDragScrollView UIDragScrollView_PointRewardItemUI;
	public UILabel UILabel_RewardName;
	public UISprite UISprite_RewardIcon;
	public UILabel UILabel_NumLabel;
	public UISprite UISprite_Exchange;
	public UIButton UIButton_Exchange;
	public UIButtonScale UIButtonScale_Exchange;
	public UILabel UILabel_ExchangeLabel;
	public UISprite UISprite_ExchangeSprite;
	/// <summary>
	/// Four background sprites, each with its own lookup: Bg, Bg1, Bg2 and Bg3.
	/// </summary>
	public UISprite UISprite_Bg;
	public UISprite UISprite_Bg1;
	public UISprite UISprite_Bg2;
	public UISprite UISprite_Bg3;

	/// <summary>
	/// base.Init runs before FillUIData, so these fields are not yet filled by this call while
	/// base.Init is running.
	/// </summary>
	public override void Init()
	{
		base.Init();
		FillUIData();
	}

	/// <summary>
	/// Overrides the base FillUIData. Each block only assigns a null field, so references set
	/// beforehand are kept. A lookup that yields null leaves that field null, and the remaining
	/// blocks still run.
	/// </summary>
	public override void FillUIData()
	{
		if(PointShopPage_PointShopPage == null) {
			PointShopPage_PointShopPage = NGUIUtils.FindUIObject<PointShopPage>(gameObject, "PointShopPage");
		}
		if(UICamera__Camera == null) {
			UICamera__Camera = NGUIUtils.FindUIObject<UICamera>(gameObject, "_Camera");
		}
		if(UIAnchor_Center == null) {
			UIAnchor_Center = NGUIUtils.FindUIObject<UIAnchor>(gameObject, "Center");
		}
		if(UILabel_PointShopLabel == null) {
			UILabel_PointShopLabel = NGUIUtils.FindUIObject<UILabel>(gameObject, "PointShopLabel");
		}
		if(UISprite_RewardBg == null) {
			UISprite_RewardBg = NGUIUtils.FindUIObject<UISprite>(gameObject, "RewardBg");
		}
		if(UISprite_Sprite == null) {
			UISprite_Sprite = NGUIUtils.FindUIObject<UISprite>(gameObject, "Sprite");
		}
		if(UILabel_Label == null) {
			UILabel_Label = NGUIUtils.FindUIObject<UILabel>(gameObject, "Label");
		}
		if(UILabel_Loading == null) {
			UILabel_Loading = NGUIUtils.FindUIObject<UILabel>(gameObject, "Loading");
		}
		if(UISprite_Loadingimg == null) {
			UISprite_Loadingimg = NGUIUtils.FindUIObject<UISprite>(gameObject, "Loadingimg");
		}
		if(rotate_object_Loadingimg == null) {
			// A second lookup on Loadingimg, this time for the rotate_object component.
			rotate_object_Loadingimg = NGUIUtils.FindUIObject<rotate_object>(gameObject, "Loadingimg");
		}
		if(UISprite_LotteryButton1 == null) {
			UISprite_LotteryButton1 = NGUIUtils.FindUIObject<UISprite>(gameObject, "LotteryButton1");
		}
		if(UIButton_LotteryButton1 == null) {
			UIButton_LotteryButton1 = NGUIUtils.FindUIObject<UIButton>(gameObject, "LotteryButton1");
		}
		if(UISprite_LotteryButton2 == null) {
			UISprite_LotteryButton2 = NGUIUtils.FindUIObject<UISprite>(gameObject, "LotteryButton2");
		}
		if(UIButton_LotteryButton2 == null) {
			UIButton_LotteryButton2 = NGUIUtils.FindUIObject<UIButton>(gameObject, "LotteryButton2");
		}
		if(UISprite_LotteryButton3 == null) {
			UISprite_LotteryButton3 = NGUIUtils.FindUIObject<UISprite>(gameObject, "LotteryButton3");
		}
		if(UIButton_LotteryButton3 == null) {
			UIButton_LotteryButton3 = NGUIUtils.FindUIObject<UIButton>(gameObject, "LotteryButton3");
		}
		if(UIPanel_ScrollView == null) {
			UIPanel_ScrollView = NGUIUtils.FindUIObject<UIPanel>(gameObject, "ScrollView");
		}
		if(UIScrollView_ScrollView == null) {
			UIScrollView_ScrollView = NGUIUtils.FindUIObject<UIScrollView>(gameObject, "ScrollView");
		}
		if(UITable_RewardTable == null) {
			UITable_RewardTable = NGUIUtils.FindUIObject<UITable>(gameObject, "RewardTable");
		}
		if(UISprite_PointRewardItemUI == null) {
			UISprite_PointRewardItemUI = NGUIUtils.FindUIObject<UISprite>(gameObject, "PointRewardItemUI");
		}
		if(UIDragScrollView_PointRewardItemUI == null) {
			// Same node name as the sprite lookup just above, fetched again as a UIDragScrollView.
			UIDragScrollView_PointRewardItemUI = NGUIUtils.FindUIObject<UIDragScrollView>(gameObject, "PointRewardItemUI");
		}
		if(UILabel_RewardName == null) {
			UILabel_RewardName = NGUIUtils.FindUIObject<UILabel>(gameObject, "RewardName");
		}
		if(UISprite_RewardIcon == null) {
			UISprite_RewardIcon = NGUIUtils.FindUIObject<UISprite>(gameObject, "RewardIcon");
		}
		if(UILabel_NumLabel == null) {
			UILabel_NumLabel = NGUIUtils.FindUIObject<UILabel>(gameObject, "NumLabel");
		}
		if(UISprite_Exchange == null) {
			UISprite_Exchange = NGUIUtils.FindUIObject<UISprite>(gameObject, "Exchange");
		}
		if(UIButton_Exchange == null) {
			UIButton_Exchange = NGUIUtils.FindUIObject<UIButton>(gameObject, "Exchange");
		}
		if(UIButtonScale_Exchange == null) {
			UIButtonScale_Exchange = NGUIUtils.FindUIObject<UIButtonScale>(gameObject, "Exchange");
		}
		if(UILabel_ExchangeLabel == null) {
			UILabel_ExchangeLabel = NGUIUtils.FindUIObject<UILabel>(gameObject, "ExchangeLabel");
		}
		if(UISprite_ExchangeSprite == null) {
			UISprite_ExchangeSprite = NGUIUtils.FindUIObject<UISprite>(gameObject, "ExchangeSprite");
		}
		if(UISprite_Bg == null) {
			UISprite_Bg = NGUIUtils.FindUIObject<UISprite>(gameObject, "Bg");
		}
		if(UISprite_Bg1 == null) {
			UISprite_Bg1 = NGUIUtils.FindUIObject<UISprite>(gameObject, "Bg1");
		}
		if(UISprite_Bg2 == null) {
			UISprite_Bg2 = NGUIUtils.FindUIObject<UISprite>(gameObject, "Bg2");
		}
		if(UISprite_Bg3 == null) {
			UISprite_Bg3 = NGUIUtils.FindUIObject<UISprite>(gameObject, "Bg3");
		}
	}
}
