/*
 * Collects the NGUI components of the character page into public fields. Init first runs the base
 * initialisation, then FillUIData, which checks each field in declaration order. Only null fields
 * are filled, by calling NGUIUtils.FindUIObject with this gameObject, a node name and the
 * component type. The fields cover the camera and top anchor, the player highlight and name
 * display, an animated property grid, and the select, one-key upgrade and unlock buttons with
 * their sound and scale effects. They also cover the unlock cost display, a selection background
 * with an alpha tween, and the left and right page buttons.
 */
using Assets.Game.AppScripts.StaticLibrary.SystemLib;
using Assets.Game.AppScripts.StaticLibrary.NGUIBaseFun;
using UnityEngine;
using Assets.Game.AppScripts.StaticLibrary.NetLib;
using Assets.Game.AppScripts.StaticLibrary.LanguageLib;


public class CharacterPageDetail : BasePageUI
{
	public CharacterPage CharacterPage_CharacterPage;
	/// <summary>
	/// The double underscore comes from the naming pattern of component type, underscore, node
	/// name, applied to a node named "_Camera".
	/// </summary>
	public UICamera UICamera__Camera;
	public UIAnchor UIAnchor_Anchor_Top;
	/// <summary>
	/// "PlayerHightLight" is spelled as the node is named; both fields here look up that exact
	/// string, so correcting the spelling in only one place would stop it matching the node.
	/// </summary>
	public TweenAlpha TweenAlpha_PlayerHightLight;
	public UITexture UITexture_PlayerHightLight;
	public UISprite UISprite_AlreadySelect;
	public UISprite UISprite_CharacterNameBase;
	public UILabel UILabel_CharacterName;
	public UISprite UISprite_Line;
	public TweenPosition TweenPosition_Line;
	public UISprite UISprite_Cover;
	public UIGrid UIGrid_PropertyGrid;
	public TweenPosition TweenPosition_PropertyGrid;
	/// <summary>
	/// Only a single PropertyItem is referenced, as a widget and as a CharacterPropertyItem under
	/// one name; FillUIData collects no other grid entries.
	/// </summary>
	public UIWidget UIWidget_PropertyItem;
	public CharacterPropertyItem CharacterPropertyItem_PropertyItem;
	/// <summary>
	/// Each of the three action buttons (select, one-key upgrade, unlock) is bound as three
	/// components looked up under one name: the button, its click sound and its press-scale effect.
	/// </summary>
	public UIButton UIButton_SelectButton;
	public UIPlaySound UIPlaySound_SelectButton;
	public UIButtonScale UIButtonScale_SelectButton;
	public UISprite UISprite_Image;
	public TweenScale TweenScale_Image;
	public UILabel UILabel_SelectLabel;
	public UIButton UIButton_OneKeyUpgrade;
	public UIPlaySound UIPlaySound_OneKeyUpgrade;
	public UIButtonScale UIButtonScale_OneKeyUpgrade;
	public UILabel UILabel_OneKeyUpgradeLabel;
	public UIButton UIButton_UnlockButton;
	public UIPlaySound UIPlaySound_UnlockButton;
	public UIButtonScale UIButtonScale_UnlockButton;
	public UILabel UILabel_UnlockCost;
	public UILabel UILabel_RMBUnlockLabel;
	public UISprite UISprite_CostItem;
	public UISprite UISprite_CharacterSelectBg;
	public TweenAlpha TweenAlpha_CharacterSelectBg;
	/// <summary>
	/// The page buttons get a sprite, a scale effect and a position tween but no UIButton field,
	/// unlike the action buttons.
	/// </summary>
	public UISprite UISprite_RightPageButton;
	public UIButtonScale UIButtonScale_RightPageButton;
	public TweenPosition TweenPosition_RightPageButton;
	public UISprite UISprite_LeftPageButton;
	public UIButtonScale UIButtonScale_LeftPageButton;
	public TweenPosition TweenPosition_LeftPageButton;

	/// <summary>
	/// Because base.Init runs first, code in the base initialisation cannot use these fields unless
	/// they were already assigned.
	/// </summary>
	public override void Init(){
		base.Init();
		FillUIData();
	}

	/// <summary>
	/// Each if-block handles one field; if FindUIObject yields null, the field stays null and is
	/// tried again on the next call, while filled fields are never replaced.
	/// </summary>
	public override void FillUIData(){
		// Unity's overloaded == treats a destroyed component as null, so a stale reference here
		// also triggers a new lookup.
		if(CharacterPage_CharacterPage == null) {
			CharacterPage_CharacterPage = NGUIUtils.FindUIObject<CharacterPage>(gameObject, "CharacterPage");
		}
		if(UICamera__Camera == null) {
			UICamera__Camera = NGUIUtils.FindUIObject<UICamera>(gameObject, "_Camera");
		}
		if(UIAnchor_Anchor_Top == null) {
			UIAnchor_Anchor_Top = NGUIUtils.FindUIObject<UIAnchor>(gameObject, "Anchor_Top");
		}
		if(TweenAlpha_PlayerHightLight == null) {
			TweenAlpha_PlayerHightLight = NGUIUtils.FindUIObject<TweenAlpha>(gameObject, "PlayerHightLight");
		}
		if(UITexture_PlayerHightLight == null) {
			UITexture_PlayerHightLight = NGUIUtils.FindUIObject<UITexture>(gameObject, "PlayerHightLight");
		}
		if(UISprite_AlreadySelect == null) {
			UISprite_AlreadySelect = NGUIUtils.FindUIObject<UISprite>(gameObject, "AlreadySelect");
		}
		if(UISprite_CharacterNameBase == null) {
			UISprite_CharacterNameBase = NGUIUtils.FindUIObject<UISprite>(gameObject, "CharacterNameBase");
		}
		if(UILabel_CharacterName == null) {
			UILabel_CharacterName = NGUIUtils.FindUIObject<UILabel>(gameObject, "CharacterName");
		}
		if(UISprite_Line == null) {
			UISprite_Line = NGUIUtils.FindUIObject<UISprite>(gameObject, "Line");
		}
		if(TweenPosition_Line == null) {
			TweenPosition_Line = NGUIUtils.FindUIObject<TweenPosition>(gameObject, "Line");
		}
		if(UISprite_Cover == null) {
			UISprite_Cover = NGUIUtils.FindUIObject<UISprite>(gameObject, "Cover");
		}
		if(UIGrid_PropertyGrid == null) {
			UIGrid_PropertyGrid = NGUIUtils.FindUIObject<UIGrid>(gameObject, "PropertyGrid");
		}
		if(TweenPosition_PropertyGrid == null) {
			TweenPosition_PropertyGrid = NGUIUtils.FindUIObject<TweenPosition>(gameObject, "PropertyGrid");
		}
		if(UIWidget_PropertyItem == null) {
			UIWidget_PropertyItem = NGUIUtils.FindUIObject<UIWidget>(gameObject, "PropertyItem");
		}
		if(CharacterPropertyItem_PropertyItem == null) {
			CharacterPropertyItem_PropertyItem = NGUIUtils.FindUIObject<CharacterPropertyItem>(gameObject, "PropertyItem");
		}
		if(UIButton_SelectButton == null) {
			UIButton_SelectButton = NGUIUtils.FindUIObject<UIButton>(gameObject, "SelectButton");
		}
		if(UIPlaySound_SelectButton == null) {
			UIPlaySound_SelectButton = NGUIUtils.FindUIObject<UIPlaySound>(gameObject, "SelectButton");
		}
		if(UIButtonScale_SelectButton == null) {
			UIButtonScale_SelectButton = NGUIUtils.FindUIObject<UIButtonScale>(gameObject, "SelectButton");
		}
		if(UISprite_Image == null) {
			UISprite_Image = NGUIUtils.FindUIObject<UISprite>(gameObject, "Image");
		}
		if(TweenScale_Image == null) {
			TweenScale_Image = NGUIUtils.FindUIObject<TweenScale>(gameObject, "Image");
		}
		if(UILabel_SelectLabel == null) {
			UILabel_SelectLabel = NGUIUtils.FindUIObject<UILabel>(gameObject, "SelectLabel");
		}
		if(UIButton_OneKeyUpgrade == null) {
			UIButton_OneKeyUpgrade = NGUIUtils.FindUIObject<UIButton>(gameObject, "OneKeyUpgrade");
		}
		if(UIPlaySound_OneKeyUpgrade == null) {
			UIPlaySound_OneKeyUpgrade = NGUIUtils.FindUIObject<UIPlaySound>(gameObject, "OneKeyUpgrade");
		}
		if(UIButtonScale_OneKeyUpgrade == null) {
			UIButtonScale_OneKeyUpgrade = NGUIUtils.FindUIObject<UIButtonScale>(gameObject, "OneKeyUpgrade");
		}
		if(UILabel_OneKeyUpgradeLabel == null) {
			UILabel_OneKeyUpgradeLabel = NGUIUtils.FindUIObject<UILabel>(gameObject, "OneKeyUpgradeLabel");
		}
		if(UIButton_UnlockButton == null) {
			UIButton_UnlockButton = NGUIUtils.FindUIObject<UIButton>(gameObject, "UnlockButton");
		}
		if(UIPlaySound_UnlockButton == null) {
			UIPlaySound_UnlockButton = NGUIUtils.FindUIObject<UIPlaySound>(gameObject, "UnlockButton");
		}
		if(UIButtonScale_UnlockButton == null) {
			UIButtonScale_UnlockButton = NGUIUtils.FindUIObject<UIButtonScale>(gameObject, "UnlockButton");
		}
		if(UILabel_UnlockCost == null) {
			UILabel_UnlockCost = NGUIUtils.FindUIObject<UILabel>(gameObject, "UnlockCost");
		}
		if(UILabel_RMBUnlockLabel == null) {
			UILabel_RMBUnlockLabel = NGUIUtils.FindUIObject<UILabel>(gameObject, "RMBUnlockLabel");
		}
		if(UISprite_CostItem == null) {
			UISprite_CostItem = NGUIUtils.FindUIObject<UISprite>(gameObject, "CostItem");
		}
		if(UISprite_CharacterSelectBg == null) {
			UISprite_CharacterSelectBg = NGUIUtils.FindUIObject<UISprite>(gameObject, "CharacterSelectBg");
		}
		if(TweenAlpha_CharacterSelectBg == null) {
			TweenAlpha_CharacterSelectBg = NGUIUtils.FindUIObject<TweenAlpha>(gameObject, "CharacterSelectBg");
		}
		if(UISprite_RightPageButton == null) {
			UISprite_RightPageButton = NGUIUtils.FindUIObject<UISprite>(gameObject, "RightPageButton");
		}
		if(UIButtonScale_RightPageButton == null) {
			UIButtonScale_RightPageButton = NGUIUtils.FindUIObject<UIButtonScale>(gameObject, "RightPageButton");
		}
		if(TweenPosition_RightPageButton == null) {
			TweenPosition_RightPageButton = NGUIUtils.FindUIObject<TweenPosition>(gameObject, "RightPageButton");
		}
		if(UISprite_LeftPageButton == null) {
			UISprite_LeftPageButton = NGUIUtils.FindUIObject<UISprite>(gameObject, "LeftPageButton");
		}
		if(UIButtonScale_LeftPageButton == null) {
			UIButtonScale_LeftPageButton = NGUIUtils.FindUIObject<UIButtonScale>(gameObject, "LeftPageButton");
		}
		// Adding a field means declaring it above and adding a matching null-check block with its
		// node name here.
		if(TweenPosition_LeftPageButton == null) {
			TweenPosition_LeftPageButton = NGUIUtils.FindUIObject<TweenPosition>(gameObject, "LeftPageButton");
		}
	}
}
