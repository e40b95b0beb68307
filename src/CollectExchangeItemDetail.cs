/*
 * Binds the parts of one exchange entry: reward icon, name and price labels, enabled and disabled
 * exchange buttons, a price tip sprite and a value label. Init runs the base initialisation and
 * then FillUIData. For each field still null, FillUIData calls NGUIUtils.FindUIObject with this
 * gameObject, the node name and the component type.
 */
using Assets.Game.AppScripts.StaticLibrary.SystemLib;
using Assets.Game.AppScripts.StaticLibrary.NGUIBaseFun;
using UnityEngine;
using Assets.Game.AppScripts.StaticLibrary.NetLib;
using Assets.Game.AppScripts.StaticLibrary.LanguageLib;


public class CollectExchangeItemDetail : BaseSubUI
{
	public CollectExchangeItem CollectExchangeItem_CollectExchangeItem;
	public UISprite UISprite_RewardIcon;
	public UILabel UILabel_ItemName;
	public UILabel UILabel_ExchangePrice;
	/// <summary>
	/// The enabled and disabled exchange buttons are separate nodes, each with its own sprite and
	/// scale effect; which one is visible is not decided here.
	/// </summary>
	public UISprite UISprite_ExchangeButton;
	public UIButtonScale UIButtonScale_ExchangeButton;
	public UISprite UISprite_ExchangeButtonDisable;
	public UIButtonScale UIButtonScale_ExchangeButtonDisable;
	public UISprite UISprite_PriceTips;
	public UILabel UILabel_ExchangeValueLabel;

	public override void Init(){
		base.Init();
		FillUIData();
	}

	/// <summary>
	/// Fields set beforehand are kept; a lookup that yields null leaves its field null, to be
	/// retried on the next call.
	/// </summary>
	public override void FillUIData(){
		if(CollectExchangeItem_CollectExchangeItem == null) {
			CollectExchangeItem_CollectExchangeItem = NGUIUtils.FindUIObject<CollectExchangeItem>(gameObject, "CollectExchangeItem");
		}
		if(UISprite_RewardIcon == null) {
			UISprite_RewardIcon = NGUIUtils.FindUIObject<UISprite>(gameObject, "RewardIcon");
		}
		if(UILabel_ItemName == null) {
			UILabel_ItemName = NGUIUtils.FindUIObject<UILabel>(gameObject, "ItemName");
		}
		if(UILabel_ExchangePrice == null) {
			UILabel_ExchangePrice = NGUIUtils.FindUIObject<UILabel>(gameObject, "ExchangePrice");
		}
		if(UISprite_ExchangeButton == null) {
			UISprite_ExchangeButton = NGUIUtils.FindUIObject<UISprite>(gameObject, "ExchangeButton");
		}
		if(UIButtonScale_ExchangeButton == null) {
			UIButtonScale_ExchangeButton = NGUIUtils.FindUIObject<UIButtonScale>(gameObject, "ExchangeButton");
		}
		if(UISprite_ExchangeButtonDisable == null) {
			UISprite_ExchangeButtonDisable = NGUIUtils.FindUIObject<UISprite>(gameObject, "ExchangeButtonDisable");
		}
		if(UIButtonScale_ExchangeButtonDisable == null) {
			UIButtonScale_ExchangeButtonDisable = NGUIUtils.FindUIObject<UIButtonScale>(gameObject, "ExchangeButtonDisable");
		}
		if(UISprite_PriceTips == null) {
			UISprite_PriceTips = NGUIUtils.FindUIObject<UISprite>(gameObject, "PriceTips");
		}
		if(UILabel_ExchangeValueLabel == null) {
			UILabel_ExchangeValueLabel = NGUIUtils.FindUIObject<UILabel>(gameObject, "ExchangeValueLabel");
		}
	}
}
