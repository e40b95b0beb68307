/*
 * Binds the free mystery box panel: its base sprite and FreeBoxPanel component, a top bar with a
 * title, a rest-time area with clock sprites and a label, and an open button. Init calls base.Init
 * and then FillUIData. FillUIData fills each null field by name through NGUIUtils.FindUIObject and
 * keeps the fields that are already set.
 */
using UnityEngine;

public class FreeMysteryBoxBaseDetail : BaseSubUI {
	public UISprite UISprite_FreeMysteryBoxBase;
	public FreeBoxPanel FreeBoxPanel_FreeMysteryBoxBase;
	public UISprite UISprite_TopBar;
	public UILabel UILabel_Title;
	public UISprite UISprite_RestTimeBase;
	public UISprite UISprite_ClockBase;
	public UISprite UISprite_ClockTop;
	public UILabel UILabel_Label;
	public UIWidget UIWidget_OpenButton;
	public UIButtonScale UIButtonScale_OpenButton;

	public override void Init () {
		base.Init ();
		FillUIData ();
	}

	public override void FillUIData() {
		if(UISprite_FreeMysteryBoxBase == null) {
			// The name "FreeMysteryBoxBase" is used for both the UISprite and the FreeBoxPanel
			// lookup, so one object supplies two components. The same holds for "OpenButton",
			// which supplies a UIWidget and a UIButtonScale.
			UISprite_FreeMysteryBoxBase = NGUIUtils.FindUIObject<UISprite>(gameObject,"FreeMysteryBoxBase");
		}
		if(FreeBoxPanel_FreeMysteryBoxBase == null) {
			FreeBoxPanel_FreeMysteryBoxBase = NGUIUtils.FindUIObject<FreeBoxPanel>(gameObject,"FreeMysteryBoxBase");
		}
		if(UISprite_TopBar == null) {
			UISprite_TopBar = NGUIUtils.FindUIObject<UISprite>(gameObject,"TopBar");
		}
		if(UILabel_Title == null) {
			UILabel_Title = NGUIUtils.FindUIObject<UILabel>(gameObject,"Title");
		}
		if(UISprite_RestTimeBase == null) {
			UISprite_RestTimeBase = NGUIUtils.FindUIObject<UISprite>(gameObject,"RestTimeBase");
		}
		if(UISprite_ClockBase == null) {
			UISprite_ClockBase = NGUIUtils.FindUIObject<UISprite>(gameObject,"ClockBase");
		}
		if(UISprite_ClockTop == null) {
			UISprite_ClockTop = NGUIUtils.FindUIObject<UISprite>(gameObject,"ClockTop");
		}
		if(UILabel_Label == null) {
			UILabel_Label = NGUIUtils.FindUIObject<UILabel>(gameObject,"Label");
		}
		if(UIWidget_OpenButton == null) {
			UIWidget_OpenButton = NGUIUtils.FindUIObject<UIWidget>(gameObject,"OpenButton");
		}
		if(UIButtonScale_OpenButton == null) {
			UIButtonScale_OpenButton = NGUIUtils.FindUIObject<UIButtonScale>(gameObject,"OpenButton");
		}
	}
}
