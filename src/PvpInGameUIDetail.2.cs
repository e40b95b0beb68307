/*
 * Caches the in-game PvP UI's components: the PVPInGameUI script on the PvpInGameUI node, an info
 * sprite, name, number and timer labels, and an icon texture. Init runs the base setup, then
 * FillUIData looks up by child name only those fields that are still null.
 */
using UnityEngine;

public class PvpInGameUIDetail : BaseSubUI
{
	public PVPInGameUI PVPInGameUI_PvpInGameUI;

	public UISprite UISprite_Info;

	public UILabel UILabel_Name;

	public UILabel UILabel_Num;

	public UITexture UITexture_Icon;

	public UILabel UILabel_Timer;

	public override void Init()
	{
		base.Init();

		FillUIData();
	}

	public override void FillUIData()
	{
		if (PVPInGameUI_PvpInGameUI == null)
		{
			PVPInGameUI_PvpInGameUI = NGUIUtils.FindUIObject<PVPInGameUI>(gameObject, "PvpInGameUI");
		}

		if (UISprite_Info == null)
		{
			UISprite_Info = NGUIUtils.FindUIObject<UISprite>(gameObject, "Info");
		}

		if (UILabel_Name == null)
		{
			UILabel_Name = NGUIUtils.FindUIObject<UILabel>(gameObject, "Name");
		}

		if (UILabel_Num == null)
		{
			UILabel_Num = NGUIUtils.FindUIObject<UILabel>(gameObject, "Num");
		}

		if (UITexture_Icon == null)
		{
			UITexture_Icon = NGUIUtils.FindUIObject<UITexture>(gameObject, "Icon");
		}

		if (UILabel_Timer == null)
		{
			UILabel_Timer = NGUIUtils.FindUIObject<UILabel>(gameObject, "Timer");
		}
	}
}
