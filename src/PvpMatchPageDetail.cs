/*
 * Binds the PvP matching page's components to fields. These are the PvpMatchPage script, four
 * PvpModelPos markers for the models and pets of both sides, the VS and info widgets, match status
 * labels and sprites, and both players' names and face textures. Unlike the other detail classes,
 * it derives from BasePopUI, but it follows the same pattern. Init runs the base setup and then
 * FillUIData, which fills each null field by looking up a child object by name under this
 * gameObject.
 */
using UnityEngine;

public class PvpMatchPageDetail : BasePopUI
{
	public PvpMatchPage PvpMatchPage_PvpMatchPage;

	public UIWidget UIWidget_VS;

	public PvpModelPos PvpModelPos_MyModelPos;

	public PvpModelPos PvpModelPos_MyPetPos;

	public PvpModelPos PvpModelPos_HisModelPos;

	public PvpModelPos PvpModelPos_HisPetPos;

	public UITexture UITexture_HisModelTex;

	public UILabel UILabel_TipsLabel;

	public UILabel UILabel_MatchSuccessLabel;

	public UISprite UISprite_MatchSprite;

	public UISprite UISprite_RotaSprite;

	public UIWidget UIWidget_Info;

	public UILabel UILabel_PlayerNumLabel;

	public UILabel UILabel_MatchTimeLabel;

	public UILabel UILabel_MyName;

	public UITexture UITexture_MyFaceIcon;

	public UIWidget UIWidget_HisFace;

	public UILabel UILabel_HisName;

	public UITexture UITexture_HisFaceIcon;

	public override void Init()
	{
		// FillUIData runs only after base.Init has returned.
		base.Init();
		FillUIData();
	}

	/// <summary>
	/// The lookups are independent of each other. Only fields that are still null are fetched
	/// again, including destroyed components, which compare equal to null under Unity's overloaded
	/// equality.
	/// </summary>
	public override void FillUIData()
	{
		if (PvpMatchPage_PvpMatchPage == null)
		{
			PvpMatchPage_PvpMatchPage = NGUIUtils.FindUIObject<PvpMatchPage>(gameObject, "PvpMatchPage");
		}

		if (UIWidget_VS == null)
		{
			UIWidget_VS = NGUIUtils.FindUIObject<UIWidget>(gameObject, "VS");
		}

		if (PvpModelPos_MyModelPos == null)
		{
			// The four PvpModelPos fields come from four separate nodes, MyModelPos, MyPetPos,
			// HisModelPos and HisPetPos, each giving one component.
			PvpModelPos_MyModelPos = NGUIUtils.FindUIObject<PvpModelPos>(gameObject, "MyModelPos");
		}

		if (PvpModelPos_MyPetPos == null)
		{
			PvpModelPos_MyPetPos = NGUIUtils.FindUIObject<PvpModelPos>(gameObject, "MyPetPos");
		}

		if (PvpModelPos_HisModelPos == null)
		{
			PvpModelPos_HisModelPos = NGUIUtils.FindUIObject<PvpModelPos>(gameObject, "HisModelPos");
		}

		if (PvpModelPos_HisPetPos == null)
		{
			PvpModelPos_HisPetPos = NGUIUtils.FindUIObject<PvpModelPos>(gameObject, "HisPetPos");
		}

		if (UITexture_HisModelTex == null)
		{
			UITexture_HisModelTex = NGUIUtils.FindUIObject<UITexture>(gameObject, "HisModelTex");
		}

		if (UILabel_TipsLabel == null)
		{
			UILabel_TipsLabel = NGUIUtils.FindUIObject<UILabel>(gameObject, "TipsLabel");
		}

		if (UILabel_MatchSuccessLabel == null)
		{
			UILabel_MatchSuccessLabel = NGUIUtils.FindUIObject<UILabel>(gameObject, "MatchSuccessLabel");
		}

		if (UISprite_MatchSprite == null)
		{
			UISprite_MatchSprite = NGUIUtils.FindUIObject<UISprite>(gameObject, "MatchSprite");
		}

		if (UISprite_RotaSprite == null)
		{
			UISprite_RotaSprite = NGUIUtils.FindUIObject<UISprite>(gameObject, "RotaSprite");
		}

		if (UIWidget_Info == null)
		{
			// The node is named Info. The in-game PvP UI also looks up a node called Info, but
			// each lookup is passed its own class's gameObject as the place to search from.
			UIWidget_Info = NGUIUtils.FindUIObject<UIWidget>(gameObject, "Info");
		}

		if (UILabel_PlayerNumLabel == null)
		{
			UILabel_PlayerNumLabel = NGUIUtils.FindUIObject<UILabel>(gameObject, "PlayerNumLabel");
		}

		if (UILabel_MatchTimeLabel == null)
		{
			UILabel_MatchTimeLabel = NGUIUtils.FindUIObject<UILabel>(gameObject, "MatchTimeLabel");
		}

		if (UILabel_MyName == null)
		{
			UILabel_MyName = NGUIUtils.FindUIObject<UILabel>(gameObject, "MyName");
		}

		// The two face icons and the opponent's model image are UITexture fields, not UISprite
		// fields, so they are looked up as that component type.
		if (UITexture_MyFaceIcon == null)
		{
			UITexture_MyFaceIcon = NGUIUtils.FindUIObject<UITexture>(gameObject, "MyFaceIcon");
		}

		if (UIWidget_HisFace == null)
		{
			UIWidget_HisFace = NGUIUtils.FindUIObject<UIWidget>(gameObject, "HisFace");
		}

		if (UILabel_HisName == null)
		{
			UILabel_HisName = NGUIUtils.FindUIObject<UILabel>(gameObject, "HisName");
		}

		if (UITexture_HisFaceIcon == null)
		{
			UITexture_HisFaceIcon = NGUIUtils.FindUIObject<UITexture>(gameObject, "HisFaceIcon");
		}
	}
}
