/*
 * Holds references to the parts of one reward list entry: prize icon and count, a title label, a
 * condition progress bar and value, a get-prize button, two status labels and a background. Init
 * runs the base initialisation and then FillUIData. FillUIData fills each still-null field by
 * calling NGUIUtils.FindUIObject on this gameObject with the node name, keeping any reference
 * already assigned.
 */
using Assets.Game.AppScripts.StaticLibrary.SystemLib;
using Assets.Game.AppScripts.StaticLibrary.NGUIBaseFun;
using UnityEngine;
using Assets.Game.AppScripts.StaticLibrary.NetLib;
using Assets.Game.AppScripts.StaticLibrary.LanguageLib;


public class ChengHaoItemUIDetail : BaseSubUI
{
	public UISprite UISprite_PrizeIcon;
	/// <summary>
	/// "PirzeNum" keeps the node's spelling; the lookup string has to match the node name, and the
	/// field name follows it.
	/// </summary>
	public UILabel UILabel_PirzeNum;
	public UILabel UILabel_ChengHaoLabel;
	public UISprite UISprite_ConditionProgressFront;
	public UILabel UILabel_ConditionValue;
	public UISprite UISprite_GetPrizeButton;
	public UILabel UILabel_ProgressingLabel;
	public UILabel UILabel_GottedPrizeLabel;
	public UISprite UISprite_Bg;

	public override void Init(){
		base.Init();
		FillUIData();
	}

	public override void FillUIData(){
		if(UISprite_PrizeIcon == null) {
			UISprite_PrizeIcon = NGUIUtils.FindUIObject<UISprite>(gameObject, "PrizeIcon");
		}
		if(UILabel_PirzeNum == null) {
			UILabel_PirzeNum = NGUIUtils.FindUIObject<UILabel>(gameObject, "PirzeNum");
		}
		if(UILabel_ChengHaoLabel == null) {
			UILabel_ChengHaoLabel = NGUIUtils.FindUIObject<UILabel>(gameObject, "ChengHaoLabel");
		}
		if(UISprite_ConditionProgressFront == null) {
			UISprite_ConditionProgressFront = NGUIUtils.FindUIObject<UISprite>(gameObject, "ConditionProgressFront");
		}
		if(UILabel_ConditionValue == null) {
			UILabel_ConditionValue = NGUIUtils.FindUIObject<UILabel>(gameObject, "ConditionValue");
		}
		if(UISprite_GetPrizeButton == null) {
			UISprite_GetPrizeButton = NGUIUtils.FindUIObject<UISprite>(gameObject, "GetPrizeButton");
		}
		if(UILabel_ProgressingLabel == null) {
			UILabel_ProgressingLabel = NGUIUtils.FindUIObject<UILabel>(gameObject, "ProgressingLabel");
		}
		if(UILabel_GottedPrizeLabel == null) {
			UILabel_GottedPrizeLabel = NGUIUtils.FindUIObject<UILabel>(gameObject, "GottedPrizeLabel");
		}
		if(UISprite_Bg == null) {
			UISprite_Bg = NGUIUtils.FindUIObject<UISprite>(gameObject, "Bg");
		}
	}
}
