/*
 * Collects the references of a popup page: an anchor, two text inputs, a label, a sure button, a
 * close button and the AddIemTestPage component that belongs with them. After the base setup, Init
 * calls FillUIData. FillUIData assigns each field left null by looking up the named child under
 * this game object, and it keeps any field already set.
 */
using UnityEngine;

public class AddItemTestPageDetail : BasePopUI
{
	public AddIemTestPage AddIemTestPage_AddItemTestPage;

	public UICamera UICamera_Camera;

	public UIAnchor UIAnchor_Anchor;

	public UISprite UISprite_Sprite;

	public UIInput UIInput_InputID;

	public UISprite UISprite_Background;

	public UILabel UILabel_Label;

	public UIInput UIInput_InputNum;

	public UISprite UISprite_ShureButton;

	public UISprite UISprite_CloseButton;

	public AddItemTestPageDetail()
	{
	}

	public override void Init()
	{
		base.Init();
		this.FillUIData();
	}

	/// <summary>
	/// Declared without override, so Init's direct call runs it, while a call made through a
	/// BasePopUI reference does not reach it.
	/// </summary>
	public void FillUIData()
	{
		if (this.AddIemTestPage_AddItemTestPage == null)
		{
			this.AddIemTestPage_AddItemTestPage = NGUIUtils.FindUIObject<AddIemTestPage>(base.gameObject, "AddItemTestPage");
		}
		if (this.UICamera_Camera == null)
		{
			// This camera is found by the plain name Camera, without the leading underscore used
			// for the cameras in the other popups.
			this.UICamera_Camera = NGUIUtils.FindUIObject<UICamera>(base.gameObject, "Camera");
		}
		if (this.UIAnchor_Anchor == null)
		{
			this.UIAnchor_Anchor = NGUIUtils.FindUIObject<UIAnchor>(base.gameObject, "Anchor");
		}
		if (this.UISprite_Sprite == null)
		{
			this.UISprite_Sprite = NGUIUtils.FindUIObject<UISprite>(base.gameObject, "Sprite");
		}
		if (this.UIInput_InputID == null)
		{
			this.UIInput_InputID = NGUIUtils.FindUIObject<UIInput>(base.gameObject, "InputID");
		}
		if (this.UISprite_Background == null)
		{
			this.UISprite_Background = NGUIUtils.FindUIObject<UISprite>(base.gameObject, "Background");
		}
		if (this.UILabel_Label == null)
		{
			this.UILabel_Label = NGUIUtils.FindUIObject<UILabel>(base.gameObject, "Label");
		}
		if (this.UIInput_InputNum == null)
		{
			this.UIInput_InputNum = NGUIUtils.FindUIObject<UIInput>(base.gameObject, "InputNum");
		}
		if (this.UISprite_ShureButton == null)
		{
			this.UISprite_ShureButton = NGUIUtils.FindUIObject<UISprite>(base.gameObject, "ShureButton");
		}
		if (this.UISprite_CloseButton == null)
		{
			this.UISprite_CloseButton = NGUIUtils.FindUIObject<UISprite>(base.gameObject, "CloseButton");
		}
	}
}
