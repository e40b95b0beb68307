/*
 * Gathers the component references a popup dialog needs: its controller, a camera, a friend item
 * with a texture, location, nickname and last-day meter labels, a title, and yes and close
 * buttons. Init calls the base setup first and then FillUIData. FillUIData fills only the fields
 * still null, searching under this game object by name, so values set beforehand stay as they are
 * and a repeated call redoes only the lookups that are still missing.
 */
using UnityEngine;

public class AddFriendDialogDetail : BasePopUI
{
	public AddFriendDialog AddFriendDialog_AddFriendDialog;

	public UICamera UICamera__Camera;

	public UIWidget UIWidget_FriendItem;

	public UITexture UITexture_Texture;

	public UILabel UILabel_Location;

	public UILabel UILabel_NickName;

	public UILabel UILabel_LastDayMeterValue;

	public UILabel UILabel_Title;

	public UIPlaySound UIPlaySound_YesButton;

	public UIButtonScale UIButtonScale_YesButton;

	public UISprite UISprite_CloseButton;

	public UIButtonScale UIButtonScale_CloseButton;

	public AddFriendDialogDetail()
	{
	}

	public override void Init()
	{
		base.Init();
		this.FillUIData();
	}

	/// <summary>
	/// Declared without override, so it runs when called through this type, as Init does here, but
	/// not through a reference typed as the base class.
	/// </summary>
	public void FillUIData()
	{
		if (this.AddFriendDialog_AddFriendDialog == null)
		{
			this.AddFriendDialog_AddFriendDialog = NGUIUtils.FindUIObject<AddFriendDialog>(base.gameObject, "AddFriendDialog");
		}
		if (this.UICamera__Camera == null)
		{
			// The object name carries a leading underscore, _Camera, which is why the field name
			// has two underscores.
			this.UICamera__Camera = NGUIUtils.FindUIObject<UICamera>(base.gameObject, "_Camera");
		}
		if (this.UIWidget_FriendItem == null)
		{
			this.UIWidget_FriendItem = NGUIUtils.FindUIObject<UIWidget>(base.gameObject, "FriendItem");
		}
		if (this.UITexture_Texture == null)
		{
			this.UITexture_Texture = NGUIUtils.FindUIObject<UITexture>(base.gameObject, "Texture");
		}
		if (this.UILabel_Location == null)
		{
			this.UILabel_Location = NGUIUtils.FindUIObject<UILabel>(base.gameObject, "Location");
		}
		if (this.UILabel_NickName == null)
		{
			this.UILabel_NickName = NGUIUtils.FindUIObject<UILabel>(base.gameObject, "NickName");
		}
		if (this.UILabel_LastDayMeterValue == null)
		{
			this.UILabel_LastDayMeterValue = NGUIUtils.FindUIObject<UILabel>(base.gameObject, "LastDayMeterValue");
		}
		if (this.UILabel_Title == null)
		{
			this.UILabel_Title = NGUIUtils.FindUIObject<UILabel>(base.gameObject, "Title");
		}
		if (this.UIPlaySound_YesButton == null)
		{
			this.UIPlaySound_YesButton = NGUIUtils.FindUIObject<UIPlaySound>(base.gameObject, "YesButton");
		}
		if (this.UIButtonScale_YesButton == null)
		{
			this.UIButtonScale_YesButton = NGUIUtils.FindUIObject<UIButtonScale>(base.gameObject, "YesButton");
		}
		if (this.UISprite_CloseButton == null)
		{
			this.UISprite_CloseButton = NGUIUtils.FindUIObject<UISprite>(base.gameObject, "CloseButton");
		}
		if (this.UIButtonScale_CloseButton == null)
		{
			this.UIButtonScale_CloseButton = NGUIUtils.FindUIObject<UIButtonScale>(base.gameObject, "CloseButton");
		}
	}
}
