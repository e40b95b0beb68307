/*
 * Binds the components of an exchange input dialog: two input boxes, error and tip labels, two
 * rest-time labels, and the close and yes buttons. Init runs the base initialisation and then
 * FillUIData. FillUIData calls NGUIUtils.FindUIObject with this gameObject, the node name and the
 * component type for each field still null.
 */
using Assets.Game.AppScripts.StaticLibrary.SystemLib;
using Assets.Game.AppScripts.StaticLibrary.NGUIBaseFun;
using UnityEngine;
using Assets.Game.AppScripts.StaticLibrary.NetLib;
using Assets.Game.AppScripts.StaticLibrary.LanguageLib;


public class CollectExchangeInputDialogPopUpDetail : BasePopUI
{
	public CollectExchangeInputDialogPopUp CollectExchangeInputDialogPopUp_CollectExchangeInputDialogPopUp;
	/// <summary>
	/// The double underscore comes from the field pattern of component type, underscore, node name,
	/// with the node named "_Camera".
	/// </summary>
	public UICamera UICamera__Camera;
	public UISprite UISprite_CloseButton;
	public UIButtonScale UIButtonScale_CloseButton;
	public UILabel UILabel_WrongTips;
	public UIInput UIInput_Inputbox1;
	public UIInput UIInput_Inputbox2;
	public UILabel UILabel_TodayRestTime;
	public UILabel UILabel_Tips;
	/// <summary>
	/// The yes button is bound only through its sound and scale components; no sprite or UIButton
	/// field is looked up for it.
	/// </summary>
	public UIPlaySound UIPlaySound_YesButton;
	public UIButtonScale UIButtonScale_YesButton;
	public UILabel UILabel_CurrentRestTime;

	public override void Init(){
		base.Init();
		FillUIData();
	}

	/// <summary>
	/// Each lookup runs only while its field is null, so repeated calls keep existing references
	/// and only retry the missing ones; Unity's == also counts a destroyed component as null.
	/// </summary>
	public void FillUIData(){
		if(CollectExchangeInputDialogPopUp_CollectExchangeInputDialogPopUp == null) {
			CollectExchangeInputDialogPopUp_CollectExchangeInputDialogPopUp = NGUIUtils.FindUIObject<CollectExchangeInputDialogPopUp>(gameObject, "CollectExchangeInputDialogPopUp");
		}
		if(UICamera__Camera == null) {
			UICamera__Camera = NGUIUtils.FindUIObject<UICamera>(gameObject, "_Camera");
		}
		if(UISprite_CloseButton == null) {
			UISprite_CloseButton = NGUIUtils.FindUIObject<UISprite>(gameObject, "CloseButton");
		}
		if(UIButtonScale_CloseButton == null) {
			UIButtonScale_CloseButton = NGUIUtils.FindUIObject<UIButtonScale>(gameObject, "CloseButton");
		}
		if(UILabel_WrongTips == null) {
			UILabel_WrongTips = NGUIUtils.FindUIObject<UILabel>(gameObject, "WrongTips");
		}
		if(UIInput_Inputbox1 == null) {
			UIInput_Inputbox1 = NGUIUtils.FindUIObject<UIInput>(gameObject, "Inputbox1");
		}
		if(UIInput_Inputbox2 == null) {
			UIInput_Inputbox2 = NGUIUtils.FindUIObject<UIInput>(gameObject, "Inputbox2");
		}
		if(UILabel_TodayRestTime == null) {
			UILabel_TodayRestTime = NGUIUtils.FindUIObject<UILabel>(gameObject, "TodayRestTime");
		}
		if(UILabel_Tips == null) {
			UILabel_Tips = NGUIUtils.FindUIObject<UILabel>(gameObject, "Tips");
		}
		if(UIPlaySound_YesButton == null) {
			UIPlaySound_YesButton = NGUIUtils.FindUIObject<UIPlaySound>(gameObject, "YesButton");
		}
		if(UIButtonScale_YesButton == null) {
			UIButtonScale_YesButton = NGUIUtils.FindUIObject<UIButtonScale>(gameObject, "YesButton");
		}
		if(UILabel_CurrentRestTime == null) {
			UILabel_CurrentRestTime = NGUIUtils.FindUIObject<UILabel>(gameObject, "CurrentRestTime");
		}
	}
}
