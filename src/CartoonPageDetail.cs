/*
 * Binds a page's controller, its camera, four image sprites and a go button by looking each up by
 * name under this game object. Init runs the base setup first and then FillUIData, which fills
 * only the fields that are still null, so references assigned beforehand are kept.
 */
using UnityEngine;

public class CartoonPageDetail : BasePageUI
{
	public CartoonPage CartoonPage_CartoonPage;

	public UICamera UICamera__Camera;

	public UISprite UISprite_Image1;

	public UISprite UISprite_Image2;

	public UISprite UISprite_Image3;

	public UISprite UISprite_Image4;

	public UISprite UISprite_GoButton;

	public CartoonPageDetail()
	{
	}

	public override void Init()
	{
		base.Init();
		this.FillUIData();
	}

	public override void FillUIData()
	{
		if (this.CartoonPage_CartoonPage == null)
		{
			this.CartoonPage_CartoonPage = NGUIUtils.FindUIObject<CartoonPage>(base.gameObject, "CartoonPage");
		}
		if (this.UICamera__Camera == null)
		{
			this.UICamera__Camera = NGUIUtils.FindUIObject<UICamera>(base.gameObject, "_Camera");
		}
		// The four images are separate fields, Image1 to Image4, so a fifth would need its own
		// field and its own lookup.
		if (this.UISprite_Image1 == null)
		{
			this.UISprite_Image1 = NGUIUtils.FindUIObject<UISprite>(base.gameObject, "Image1");
		}
		if (this.UISprite_Image2 == null)
		{
			this.UISprite_Image2 = NGUIUtils.FindUIObject<UISprite>(base.gameObject, "Image2");
		}
		if (this.UISprite_Image3 == null)
		{
			this.UISprite_Image3 = NGUIUtils.FindUIObject<UISprite>(base.gameObject, "Image3");
		}
		if (this.UISprite_Image4 == null)
		{
			this.UISprite_Image4 = NGUIUtils.FindUIObject<UISprite>(base.gameObject, "Image4");
		}
		if (this.UISprite_GoButton == null)
		{
			this.UISprite_GoButton = NGUIUtils.FindUIObject<UISprite>(base.gameObject, "GoButton");
		}
	}
}
