/*
 * Binds one friend list entry: an avatar texture, labels for location, nickname and last-day
 * meter, a prize claim group with a gold icon and value, and buttons to delete, agree to and add a
 * friend. Init runs the base initialization and then FillUIData. FillUIData resolves every null
 * field from this object's hierarchy by name through NGUIUtils.FindUIObject. Fields already set
 * are kept, so a later FillUIData call retries only the ones still missing.
 */
using UnityEngine;

public class FriendItemDetail : BaseSubUI {
	public UIWidget UIWidget_FriendItem;
	public FriendItemUI FriendItemUI_FriendItem;
	public UITexture UITexture_Texture;
	public UILabel UILabel_Location;
	public UILabel UILabel_NickName;
	public UILabel UILabel_LastDayMeterValue;
	public UISprite UISprite_GetPrizeButton;
	public UISprite UISprite_GoldIcon;
	public UILabel UILabel_PrizeValue;
	public UISprite UISprite_AlreadyGotPrize;
	public UISprite UISprite_DeleteFriend;
	public UILabel UILabel_CannotGetPrize;
	public UISprite UISprite_AgreeFriend;
	public UIButtonScale UIButtonScale_AgreeFriend;
	public UISprite UISprite_AddFriend;
	public UIButtonScale UIButtonScale_AddFriend;

	public override void Init () {
		base.Init ();
		FillUIData ();
	}

	public override void FillUIData() {
		if(UIWidget_FriendItem == null) {
			// "FriendItem" is looked up for a UIWidget and for the FriendItemUI component, so both
			// references come from the same named object.
			UIWidget_FriendItem = NGUIUtils.FindUIObject<UIWidget>(gameObject,"FriendItem");
		}
		if(FriendItemUI_FriendItem == null) {
			FriendItemUI_FriendItem = NGUIUtils.FindUIObject<FriendItemUI>(gameObject,"FriendItem");
		}
		if(UITexture_Texture == null) {
			UITexture_Texture = NGUIUtils.FindUIObject<UITexture>(gameObject,"Texture");
		}
		if(UILabel_Location == null) {
			UILabel_Location = NGUIUtils.FindUIObject<UILabel>(gameObject,"Location");
		}
		if(UILabel_NickName == null) {
			UILabel_NickName = NGUIUtils.FindUIObject<UILabel>(gameObject,"NickName");
		}
		if(UILabel_LastDayMeterValue == null) {
			UILabel_LastDayMeterValue = NGUIUtils.FindUIObject<UILabel>(gameObject,"LastDayMeterValue");
		}
		if(UISprite_GetPrizeButton == null) {
			UISprite_GetPrizeButton = NGUIUtils.FindUIObject<UISprite>(gameObject,"GetPrizeButton");
		}
		if(UISprite_GoldIcon == null) {
			UISprite_GoldIcon = NGUIUtils.FindUIObject<UISprite>(gameObject,"GoldIcon");
		}
		if(UILabel_PrizeValue == null) {
			UILabel_PrizeValue = NGUIUtils.FindUIObject<UILabel>(gameObject,"PrizeValue");
		}
		if(UISprite_AlreadyGotPrize == null) {
			UISprite_AlreadyGotPrize = NGUIUtils.FindUIObject<UISprite>(gameObject,"AlreadyGotPrize");
		}
		if(UISprite_DeleteFriend == null) {
			UISprite_DeleteFriend = NGUIUtils.FindUIObject<UISprite>(gameObject,"DeleteFriend");
		}
		if(UILabel_CannotGetPrize == null) {
			// CannotGetPrize is bound as a UILabel, unlike the AlreadyGotPrize sprite above.
			UILabel_CannotGetPrize = NGUIUtils.FindUIObject<UILabel>(gameObject,"CannotGetPrize");
		}
		if(UISprite_AgreeFriend == null) {
			// The agree and add buttons each bind a sprite and a UIButtonScale from one object
			// name. The prize and delete buttons bind only a sprite.
			UISprite_AgreeFriend = NGUIUtils.FindUIObject<UISprite>(gameObject,"AgreeFriend");
		}
		if(UIButtonScale_AgreeFriend == null) {
			UIButtonScale_AgreeFriend = NGUIUtils.FindUIObject<UIButtonScale>(gameObject,"AgreeFriend");
		}
		if(UISprite_AddFriend == null) {
			UISprite_AddFriend = NGUIUtils.FindUIObject<UISprite>(gameObject,"AddFriend");
		}
		if(UIButtonScale_AddFriend == null) {
			UIButtonScale_AddFriend = NGUIUtils.FindUIObject<UIButtonScale>(gameObject,"AddFriend");
		}
	}
}
