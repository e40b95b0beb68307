/*
 * Holds references to the widgets of an add-friend container: a grid of friend items, a middle
 * background, a no-friends tip label, an add button and an editor button label. Init runs the base
 * setup and then FillUIData. FillUIData looks up, by object name under this game object, each
 * reference that is still null, so references already assigned, for example in the Unity
 * inspector, are kept.
 */
using UnityEngine;

public class AddFriendContainerDetail :BaseSubUI
{
	public UIWidget UIWidget_AddFriendContainer;

	public AddFriendUIPanel AddFriendUIPanel_AddFriendContainer;

	public UIGrid UIGrid_FriendItemGrid;

	public UISprite UISprite_MiddleBackground;

	public UILabel UILabel_NotFriendTips;

	public UISprite UISprite_AddButton;

	public UIButtonScale UIButtonScale_AddButton;

	public UILabel UILabel_EditorButtonLabel;

	public AddFriendContainerDetail()
	{
	}

	public override void Init()
	{
		base.Init();
		this.FillUIData();
	}

	public override void FillUIData()
	{
		if (this.UIWidget_AddFriendContainer == null)
		{
			// The container widget and the AddFriendUIPanel below are looked up by the same name,
			// AddFriendContainer, and differ only in the component type requested.
			this.UIWidget_AddFriendContainer = NGUIUtils.FindUIObject<UIWidget>(base.gameObject, "AddFriendContainer");
		}
		if (this.AddFriendUIPanel_AddFriendContainer == null)
		{
			this.AddFriendUIPanel_AddFriendContainer = NGUIUtils.FindUIObject<AddFriendUIPanel>(base.gameObject, "AddFriendContainer");
		}
		if (this.UIGrid_FriendItemGrid == null)
		{
			this.UIGrid_FriendItemGrid = NGUIUtils.FindUIObject<UIGrid>(base.gameObject, "FriendItemGrid");
		}
		if (this.UISprite_MiddleBackground == null)
		{
			this.UISprite_MiddleBackground = NGUIUtils.FindUIObject<UISprite>(base.gameObject, "MiddleBackground");
		}
		if (this.UILabel_NotFriendTips == null)
		{
			this.UILabel_NotFriendTips = NGUIUtils.FindUIObject<UILabel>(base.gameObject, "NotFriendTips");
		}
		if (this.UISprite_AddButton == null)
		{
			this.UISprite_AddButton = NGUIUtils.FindUIObject<UISprite>(base.gameObject, "AddButton");
		}
		if (this.UIButtonScale_AddButton == null)
		{
			this.UIButtonScale_AddButton = NGUIUtils.FindUIObject<UIButtonScale>(base.gameObject, "AddButton");
		}
		if (this.UILabel_EditorButtonLabel == null)
		{
			this.UILabel_EditorButtonLabel = NGUIUtils.FindUIObject<UILabel>(base.gameObject, "EditorButtonLabel");
		}
	}
}
