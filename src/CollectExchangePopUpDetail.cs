/*
 * Binds the exchange popup's frame: background, owned-amount and tip labels, a prize record label,
 * the close button and the grid of exchange entries. Init runs the base initialisation and then
 * FillUIData. FillUIData fills each null field through NGUIUtils.FindUIObject by node name and
 * component type.
 */
using Assets.Game.AppScripts.StaticLibrary.SystemLib;
using Assets.Game.AppScripts.StaticLibrary.NGUIBaseFun;
using UnityEngine;
using Assets.Game.AppScripts.StaticLibrary.NetLib;
using Assets.Game.AppScripts.StaticLibrary.LanguageLib;


public class CollectExchangePopUpDetail : BasePopUI
{
	public CollectExchangePopUp CollectExchangePopUp_CollectExchangePopUp;
	public UISprite UISprite_Background;
	public UILabel UILabel_OwnLabel;
	public UISprite UISprite_CloseButton;
	public UIButtonScale UIButtonScale_CloseButton;
	public UILabel UILabel_Tips;
	public UILabel UILabel_PrizeRecord;
	/// <summary>
	/// Only the grid itself is bound; the entries it holds are not looked up by this class.
	/// </summary>
	public UIGrid UIGrid_ExchangeItemGrid;

	public override void Init(){
		base.Init();
		FillUIData();
	}

	public void FillUIData(){
		if(CollectExchangePopUp_CollectExchangePopUp == null) {
			CollectExchangePopUp_CollectExchangePopUp = NGUIUtils.FindUIObject<CollectExchangePopUp>(gameObject, "CollectExchangePopUp");
		}
		if(UISprite_Background == null) {
			UISprite_Background = NGUIUtils.FindUIObject<UISprite>(gameObject, "Background");
		}
		if(UILabel_OwnLabel == null) {
			UILabel_OwnLabel = NGUIUtils.FindUIObject<UILabel>(gameObject, "OwnLabel");
		}
		if(UISprite_CloseButton == null) {
			UISprite_CloseButton = NGUIUtils.FindUIObject<UISprite>(gameObject, "CloseButton");
		}
		if(UIButtonScale_CloseButton == null) {
			UIButtonScale_CloseButton = NGUIUtils.FindUIObject<UIButtonScale>(gameObject, "CloseButton");
		}
		if(UILabel_Tips == null) {
			UILabel_Tips = NGUIUtils.FindUIObject<UILabel>(gameObject, "Tips");
		}
		if(UILabel_PrizeRecord == null) {
			UILabel_PrizeRecord = NGUIUtils.FindUIObject<UILabel>(gameObject, "PrizeRecord");
		}
		if(UIGrid_ExchangeItemGrid == null) {
			UIGrid_ExchangeItemGrid = NGUIUtils.FindUIObject<UIGrid>(gameObject, "ExchangeItemGrid");
		}
	}
}
