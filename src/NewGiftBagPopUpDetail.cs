/*
 * Gives the gift bag popup typed references to its camera, background texture, close and buy
 * buttons, and buy label. Init runs the base popup setup first. Then FillUIData fetches each field
 * that is still null through NGUIUtils.FindUIObject by a fixed object name, keeping any reference
 * already assigned.
 */
using UnityEngine;
public class NewGiftBagPopUpDetail : BasePopUI
{
	public 			NewGiftBagPopUp  		NewGiftBagPopUp_NewGiftBagPopUp		;
	public 			UICamera  		UICamera__Camera		;
	public 			UITexture  		UITexture_Bg		;
	public 			UISprite  		UISprite_CloseButton		;
	public 			UIButton  		UIButton_CloseButton		;
	public 			UISprite  		UISprite_Buy		;
	public 			UIButton  		UIButton_Buy		;
	public 			UILabel  		UILabel_BuyLabel		;
	public override void Init()
	{
		base.Init();
		FillUIData();
	}
	/// <summary>
	/// Not marked override, so only calls made through this type reach it. CloseButton and Buy each
	/// supply both a sprite and a button under one name.
	/// </summary>
	public void FillUIData()
	{
		if(NewGiftBagPopUp_NewGiftBagPopUp == null)
		{
			NewGiftBagPopUp_NewGiftBagPopUp = NGUIUtils.FindUIObject<NewGiftBagPopUp>(gameObject, "NewGiftBagPopUp");
		}
		if(UICamera__Camera == null)
		{
			UICamera__Camera = NGUIUtils.FindUIObject<UICamera>(gameObject, "_Camera");
		}
		if(UITexture_Bg == null)
		{
			UITexture_Bg = NGUIUtils.FindUIObject<UITexture>(gameObject, "Bg");
		}
		if(UISprite_CloseButton == null)
		{
			UISprite_CloseButton = NGUIUtils.FindUIObject<UISprite>(gameObject, "CloseButton");
		}
		if(UIButton_CloseButton == null)
		{
			UIButton_CloseButton = NGUIUtils.FindUIObject<UIButton>(gameObject, "CloseButton");
		}
		if(UISprite_Buy == null)
		{
			UISprite_Buy = NGUIUtils.FindUIObject<UISprite>(gameObject, "Buy");
		}
		if(UIButton_Buy == null)
		{
			UIButton_Buy = NGUIUtils.FindUIObject<UIButton>(gameObject, "Buy");
		}
		if(UILabel_BuyLabel == null)
		{
			UILabel_BuyLabel = NGUIUtils.FindUIObject<UILabel>(gameObject, "BuyLabel");
		}
	}
}
