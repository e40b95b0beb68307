/*
 * Binds the friend notice container: its widget and FriendNoticeUIPanel, the grid that holds
 * friend items, a draggable middle background, a tip label and a clear button with its label.
 * After base.Init, FillUIData fills each still-null field with NGUIUtils.FindUIObject, keyed by
 * object name, and keeps earlier assignments.
 */
using UnityEngine;

public class FriendNoticeContainerDetail : BaseSubUI {
	public UIWidget UIWidget_FriendNoticeContainer;
	public FriendNoticeUIPanel FriendNoticeUIPanel_FriendNoticeContainer;
	public UIGrid UIGrid_FriendItemGrid;
	public UISprite UISprite_MiddleBackground;
	public UIDragScrollView UIDragScrollView_MiddleBackground;
	public UILabel UILabel_NotFriendTips;
	public UISprite UISprite_ClearButton;
	public UIButtonScale UIButtonScale_ClearButton;
	public UILabel UILabel_EditorButtonLabel;

	public override void Init () {
		base.Init ();
		FillUIData ();
	}

	public override void FillUIData() {
		if(UIWidget_FriendNoticeContainer == null) {
			UIWidget_FriendNoticeContainer = NGUIUtils.FindUIObject<UIWidget>(gameObject,"FriendNoticeContainer");
		}
		if(FriendNoticeUIPanel_FriendNoticeContainer == null) {
			FriendNoticeUIPanel_FriendNoticeContainer = NGUIUtils.FindUIObject<FriendNoticeUIPanel>(gameObject,"FriendNoticeContainer");
		}
		if(UIGrid_FriendItemGrid == null) {
			UIGrid_FriendItemGrid = NGUIUtils.FindUIObject<UIGrid>(gameObject,"FriendItemGrid");
		}
		if(UISprite_MiddleBackground == null) {
			UISprite_MiddleBackground = NGUIUtils.FindUIObject<UISprite>(gameObject,"MiddleBackground");
		}
		if(UIDragScrollView_MiddleBackground == null) {
			// The UIDragScrollView is taken from "MiddleBackground", the same object that supplies
			// the sprite above. In NGUI, a UIDragScrollView forwards drags on its object to a
			// scroll view.
			UIDragScrollView_MiddleBackground = NGUIUtils.FindUIObject<UIDragScrollView>(gameObject,"MiddleBackground");
		}
		if(UILabel_NotFriendTips == null) {
			UILabel_NotFriendTips = NGUIUtils.FindUIObject<UILabel>(gameObject,"NotFriendTips");
		}
		if(UISprite_ClearButton == null) {
			UISprite_ClearButton = NGUIUtils.FindUIObject<UISprite>(gameObject,"ClearButton");
		}
		if(UIButtonScale_ClearButton == null) {
			UIButtonScale_ClearButton = NGUIUtils.FindUIObject<UIButtonScale>(gameObject,"ClearButton");
		}
		if(UILabel_EditorButtonLabel == null) {
			// The clear button's label is keyed "EditorButtonLabel", so that is the hierarchy name
			// to keep in sync.
			UILabel_EditorButtonLabel = NGUIUtils.FindUIObject<UILabel>(gameObject,"EditorButtonLabel");
		}
	}
}
