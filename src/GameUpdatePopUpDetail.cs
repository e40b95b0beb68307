/*
 * Binds the game update pop-up: yes and no buttons, labels for the current and new version, scroll
 * view parts and a content label. Init runs the BasePopUI initialization and then FillUIData.
 * FillUIData assigns each field that is still null from NGUIUtils.FindUIObject on this object's
 * hierarchy, using the name paired with that field. Values set before the call are kept, so
 * repeated calls retry only the missing references.
 */
using UnityEngine;

public class GameUpdatePopUpDetail : BasePopUI {
	public GameUpdatePopUp GameUpdatePopUp_GameUpdatePopUp;
	public UICamera UICamera__Camera;
	public UISprite UISprite_YesButton;
	public UIButtonScale UIButtonScale_YesButton;
	public UIEventListener UIEventListener_YesButton;
	public TweenScale TweenScale_YesButton;
	public UISprite UISprite_NoButton;
	public UIButtonScale UIButtonScale_NoButton;
	public UIEventListener UIEventListener_NoButton;
	public TweenScale TweenScale_NoButton;
	public UILabel UILabel_CurrentVersion;
	public UILabel UILabel_NewVersion;
	public UIDragScrollView UIDragScrollView_UIDragScrollView;
	public UIPanel UIPanel_UIScrollView;
	public UIScrollView UIScrollView_UIScrollView;
	public SpringPanel SpringPanel_UIScrollView;
	public UILabel UILabel_Content;

	public override void Init () {
		base.Init ();
		FillUIData ();
	}

	public override void FillUIData() {
		if(GameUpdatePopUp_GameUpdatePopUp == null) {
			GameUpdatePopUp_GameUpdatePopUp = NGUIUtils.FindUIObject<GameUpdatePopUp>(gameObject,"GameUpdatePopUp");
		}
		if(UICamera__Camera == null) {
			UICamera__Camera = NGUIUtils.FindUIObject<UICamera>(gameObject,"_Camera");
		}
		if(UISprite_YesButton == null) {
			// Each button name is queried four times, for its UISprite, UIButtonScale,
			// UIEventListener and TweenScale, so all four components are looked up under that one
			// object name.
			UISprite_YesButton = NGUIUtils.FindUIObject<UISprite>(gameObject,"YesButton");
		}
		if(UIButtonScale_YesButton == null) {
			UIButtonScale_YesButton = NGUIUtils.FindUIObject<UIButtonScale>(gameObject,"YesButton");
		}
		if(UIEventListener_YesButton == null) {
			UIEventListener_YesButton = NGUIUtils.FindUIObject<UIEventListener>(gameObject,"YesButton");
		}
		if(TweenScale_YesButton == null) {
			TweenScale_YesButton = NGUIUtils.FindUIObject<TweenScale>(gameObject,"YesButton");
		}
		if(UISprite_NoButton == null) {
			UISprite_NoButton = NGUIUtils.FindUIObject<UISprite>(gameObject,"NoButton");
		}
		if(UIButtonScale_NoButton == null) {
			UIButtonScale_NoButton = NGUIUtils.FindUIObject<UIButtonScale>(gameObject,"NoButton");
		}
		if(UIEventListener_NoButton == null) {
			UIEventListener_NoButton = NGUIUtils.FindUIObject<UIEventListener>(gameObject,"NoButton");
		}
		if(TweenScale_NoButton == null) {
			TweenScale_NoButton = NGUIUtils.FindUIObject<TweenScale>(gameObject,"NoButton");
		}
		if(UILabel_CurrentVersion == null) {
			UILabel_CurrentVersion = NGUIUtils.FindUIObject<UILabel>(gameObject,"CurrentVersion");
		}
		if(UILabel_NewVersion == null) {
			UILabel_NewVersion = NGUIUtils.FindUIObject<UILabel>(gameObject,"NewVersion");
		}
		if(UIDragScrollView_UIDragScrollView == null) {
			// The drag view's key is "UIDragScrollView", an object named after the component type.
			UIDragScrollView_UIDragScrollView = NGUIUtils.FindUIObject<UIDragScrollView>(gameObject,"UIDragScrollView");
		}
		if(UIPanel_UIScrollView == null) {
			// "UIScrollView" supplies the UIPanel, the UIScrollView and the SpringPanel. All three
			// are looked up on one object name, which matches NGUI's setup where a scroll view
			// sits on a UIPanel and a SpringPanel animates that panel.
			UIPanel_UIScrollView = NGUIUtils.FindUIObject<UIPanel>(gameObject,"UIScrollView");
		}
		if(UIScrollView_UIScrollView == null) {
			UIScrollView_UIScrollView = NGUIUtils.FindUIObject<UIScrollView>(gameObject,"UIScrollView");
		}
		if(SpringPanel_UIScrollView == null) {
			SpringPanel_UIScrollView = NGUIUtils.FindUIObject<SpringPanel>(gameObject,"UIScrollView");
		}
		if(UILabel_Content == null) {
			UILabel_Content = NGUIUtils.FindUIObject<UILabel>(gameObject,"Content");
		}
	}
}
