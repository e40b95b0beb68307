/*
 * Gathers the references of a payment popup: its controller and camera, a base frame, a close
 * button, a normal-payment button, product name and price labels, small and full tip panels, a
 * consume-tips label and a tips collider widget. Init runs the base setup and then FillUIData.
 * FillUIData assigns each reference still null by searching under this game object by name and
 * leaves earlier assignments as they are.
 */
using UnityEngine;

public class CTCCPaymentPopupDetail : BasePopUI
{
	public CTCCPaymentPopup CTCCPaymentPopup_CTCCPaymentPopup;

	public UICamera UICamera__Camera;

	public UISprite UISprite_BaseFrame;

	public UISprite UISprite_CloseButton;

	public UISprite UISprite_NormalPayment;

	public UILabel UILabel_ProductName;

	public UILabel UILabel_ProductPrice;

	public UIWidget UIWidget_PanelSmallTips;

	public UIWidget UIWidget_PanelFullTips;

	public UILabel UILabel_CusumeTips;

	public UIWidget UIWidget_TipsCollider;

	public CTCCPaymentPopupDetail()
	{
	}

	public override void Init()
	{
		base.Init();
		this.FillUIData();
	}

	/// <summary>
	/// Marked override, unlike the FillUIData in some other BasePopUI subclasses, so a call through
	/// a BasePopUI reference also runs these lookups.
	/// </summary>
	public override void FillUIData()
	{
		if (this.CTCCPaymentPopup_CTCCPaymentPopup == null)
		{
			this.CTCCPaymentPopup_CTCCPaymentPopup = NGUIUtils.FindUIObject<CTCCPaymentPopup>(base.gameObject, "CTCCPaymentPopup");
		}
		if (this.UICamera__Camera == null)
		{
			this.UICamera__Camera = NGUIUtils.FindUIObject<UICamera>(base.gameObject, "_Camera");
		}
		if (this.UISprite_BaseFrame == null)
		{
			this.UISprite_BaseFrame = NGUIUtils.FindUIObject<UISprite>(base.gameObject, "BaseFrame");
		}
		if (this.UISprite_CloseButton == null)
		{
			this.UISprite_CloseButton = NGUIUtils.FindUIObject<UISprite>(base.gameObject, "CloseButton");
		}
		if (this.UISprite_NormalPayment == null)
		{
			this.UISprite_NormalPayment = NGUIUtils.FindUIObject<UISprite>(base.gameObject, "NormalPayment");
		}
		if (this.UILabel_ProductName == null)
		{
			this.UILabel_ProductName = NGUIUtils.FindUIObject<UILabel>(base.gameObject, "ProductName");
		}
		if (this.UILabel_ProductPrice == null)
		{
			this.UILabel_ProductPrice = NGUIUtils.FindUIObject<UILabel>(base.gameObject, "ProductPrice");
		}
		if (this.UIWidget_PanelSmallTips == null)
		{
			this.UIWidget_PanelSmallTips = NGUIUtils.FindUIObject<UIWidget>(base.gameObject, "PanelSmallTips");
		}
		if (this.UIWidget_PanelFullTips == null)
		{
			this.UIWidget_PanelFullTips = NGUIUtils.FindUIObject<UIWidget>(base.gameObject, "PanelFullTips");
		}
		// The lookup string CusumeTips matches the field spelling and has to stay identical to the
		// object's name for the label to be found.
		if (this.UILabel_CusumeTips == null)
		{
			this.UILabel_CusumeTips = NGUIUtils.FindUIObject<UILabel>(base.gameObject, "CusumeTips");
		}
		if (this.UIWidget_TipsCollider == null)
		{
			this.UIWidget_TipsCollider = NGUIUtils.FindUIObject<UIWidget>(base.gameObject, "TipsCollider");
		}
	}
}
