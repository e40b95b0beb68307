/*
 * Binds the result page's scene widgets to typed fields so the rest of the page can reach them
 * without its own lookups. Init runs the base page setup first and then FillUIData. FillUIData
 * walks the fields in declaration order. For each field that is still null, it fetches a component
 * of that field's type under a fixed object name through NGUIUtils.FindUIObject. References set
 * before Init, such as in the Inspector, are kept as they are, so the name lookups only cover the
 * slots left empty.
 */
using UnityEngine;
/// <summary>
/// Page-level UI holder built on BasePageUI. Its public fields serve both as Inspector slots and as
/// the reference cache that FillUIData fills in.
/// </summary>
public class NewGameResultUIDetail : BasePageUI
{
	/// <summary>
	/// Each field name is the component type followed by the object name it is looked up under. If
	/// a scene object is renamed, the matching string in FillUIData must change; the field can keep
	/// its name.
	/// </summary>
	public 			NewGameResultUIMgr  		NewGameResultUIMgr_NewGameResultUI		;
	public 			UIPanel  		UIPanel_Container		;
	public 			UISprite  		UISprite_Bg		;
	/// <summary>
	/// Looked up under the name Bg, the same name as UISprite_Bg. The two fields hold different
	/// component types fetched with that one name.
	/// </summary>
	public 			TweenAlpha  		TweenAlpha_Bg		;
	public 			UIWidget  		UIWidget_Container		;
	public 			UIButtonScale  		UIButtonScale_StartButton		;
	public 			TweenPosition  		TweenPosition_StartButton		;
	public 			UIButtonScale  		UIButtonScale_BuildButton		;
	public 			UIWidget  		UIWidget_BuildButton		;
	public 			TweenPosition  		TweenPosition_BuildButton		;
	public 			UISprite  		UISprite_BuildCanLevelUpTips		;
	public 			UIWidget  		UIWidget_MysteryBoxButton		;
	public 			TweenPosition  		TweenPosition_MysteryBoxButton		;
	public 			UIPanel  		UIPanel_BoxButtonContainer		;
	public 			EffectGenerator  		EffectGenerator_BoxEffect		;
	public 			UIPanel  		UIPanel_BoxIconPanel		;
	public 			UISprite  		UISprite_Icon		;
	public 			TweenScale  		TweenScale_Icon		;
	public 			UISprite  		UISprite_FreeTips		;
	public 			UISprite  		UISprite_MysteryBoxBackground		;
	public 			UISprite  		UISprite_GuideBoxFinger		;
	public 			TweenPosition  		TweenPosition_GuideBoxFinger		;
	public 			UILabel  		UILabel_RankItemRankLab		;
	public 			UILabel  		UILabel_RankItemIDLab		;
	public 			UISprite  		UISprite_RankItemHeadBg		;
	public 			UISprite  		UISprite_RankItemHead		;
	public 			UILabel  		UILabel_RankItemNameLab		;
	public 			UISprite  		UISprite_RankItemIcon		;
	public 			UIGrid  		UIGrid_RankGrid		;
	public 			UILabel  		UILabel_Tips		;
	public 			UISprite  		UISprite_ShareBtn		;
	public 			UISprite  		UISprite_HighScoreBg		;
	public 			TweenScale  		TweenScale_HighScoreBg		;
	public 			UILabel  		UILabel_HighScoreLab		;
	public 			TweenScale  		TweenScale_HighScoreLab		;
	public 			UILabel  		UILabel_ScoreMultiply		;
	public 			UILabel  		UILabel_ResultGoldLab		;
	public 			TweenScale  		TweenScale_ResultGoldLab		;
	public 			UISprite  		UISprite_ResulGoldIcon		;
	public 			TweenScale  		TweenScale_ResulGoldIcon		;
	public 			UISprite  		UISprite_DoubleGoldBtn		;
	public 			UIButton  		UIButton_DoubleGoldBtn		;
	public 			UIButtonScale  		UIButtonScale_DoubleGoldBtn		;
	public 			UISprite  		UISprite_DoubleGoldIcon		;
	public 			UILabel  		UILabel_DoubleGoldLabel		;
	public 			UISprite  		UISprite_NewHighScore		;
	public 			TweenScale  		TweenScale_NewHighScore		;
	public 			TweenPosition  		TweenPosition_NewHighScore		;
	/// <summary>
	/// Looked up under the name _Camera; the leading underscore of that name is why the field has a
	/// double underscore after its type prefix.
	/// </summary>
	public 			UICamera  		UICamera__Camera		;
	public 			TweenPosition  		TweenPosition_CharacterTrans		;
	public 			UITexture  		UITexture_GiftIconTex		;
	public 			UIButton  		UIButton_GiftIconTex		;
	public 			TweenPosition  		TweenPosition_GiftIconTex		;
	public 			UIPanel  		UIPanel_GuideMaskPanel		;
	public 			UISprite  		UISprite_GuideMask		;
	/// <summary>
	/// Order matters here. FillUIData runs only after base.Init has returned, so the base setup
	/// cannot rely on any of these fields having been filled by name.
	/// </summary>
	public override void Init()
	{
		base.Init();
		FillUIData();
	}
	/// <summary>
	/// This overrides the base hook, so a call made through a BasePageUI reference also reaches
	/// this lookup. Each block tests its field first, so calling the method again only searches for
	/// fields that are still null. For Unity components the overloaded == also treats a destroyed
	/// component as null, which triggers a fresh lookup for that field.
	/// </summary>
	public override void  FillUIData()
	{
		// If the Inspector slot is empty, a NewGameResultUIMgr is fetched under the name
		// NewGameResultUI. If the slot is already set, the lookup is skipped.
		if(NewGameResultUIMgr_NewGameResultUI == null)
		{
			NewGameResultUIMgr_NewGameResultUI = NGUIUtils.FindUIObject<NewGameResultUIMgr>(gameObject, "NewGameResultUI");
		}
		if(UIPanel_Container == null)
		{
			UIPanel_Container = NGUIUtils.FindUIObject<UIPanel>(gameObject, "Container");
		}
		if(UISprite_Bg == null)
		{
			UISprite_Bg = NGUIUtils.FindUIObject<UISprite>(gameObject, "Bg");
		}
		if(TweenAlpha_Bg == null)
		{
			TweenAlpha_Bg = NGUIUtils.FindUIObject<TweenAlpha>(gameObject, "Bg");
		}
		if(UIWidget_Container == null)
		{
			UIWidget_Container = NGUIUtils.FindUIObject<UIWidget>(gameObject, "Container");
		}
		if(UIButtonScale_StartButton == null)
		{
			UIButtonScale_StartButton = NGUIUtils.FindUIObject<UIButtonScale>(gameObject, "StartButton");
		}
		// StartButton, BuildButton and MysteryBoxButton each get a TweenPosition alongside their
		// button or widget component. Each pair is resolved by that button's own name.
		if(TweenPosition_StartButton == null)
		{
			TweenPosition_StartButton = NGUIUtils.FindUIObject<TweenPosition>(gameObject, "StartButton");
		}
		if(UIButtonScale_BuildButton == null)
		{
			UIButtonScale_BuildButton = NGUIUtils.FindUIObject<UIButtonScale>(gameObject, "BuildButton");
		}
		if(UIWidget_BuildButton == null)
		{
			UIWidget_BuildButton = NGUIUtils.FindUIObject<UIWidget>(gameObject, "BuildButton");
		}
		if(TweenPosition_BuildButton == null)
		{
			TweenPosition_BuildButton = NGUIUtils.FindUIObject<TweenPosition>(gameObject, "BuildButton");
		}
		if(UISprite_BuildCanLevelUpTips == null)
		{
			UISprite_BuildCanLevelUpTips = NGUIUtils.FindUIObject<UISprite>(gameObject, "BuildCanLevelUpTips");
		}
		if(UIWidget_MysteryBoxButton == null)
		{
			UIWidget_MysteryBoxButton = NGUIUtils.FindUIObject<UIWidget>(gameObject, "MysteryBoxButton");
		}
		if(TweenPosition_MysteryBoxButton == null)
		{
			TweenPosition_MysteryBoxButton = NGUIUtils.FindUIObject<TweenPosition>(gameObject, "MysteryBoxButton");
		}
		if(UIPanel_BoxButtonContainer == null)
		{
			UIPanel_BoxButtonContainer = NGUIUtils.FindUIObject<UIPanel>(gameObject, "BoxButtonContainer");
		}
		// EffectGenerator is resolved in the same generic way as the NGUI widgets, only with its
		// own type argument.
		if(EffectGenerator_BoxEffect == null)
		{
			EffectGenerator_BoxEffect = NGUIUtils.FindUIObject<EffectGenerator>(gameObject, "BoxEffect");
		}
		if(UIPanel_BoxIconPanel == null)
		{
			UIPanel_BoxIconPanel = NGUIUtils.FindUIObject<UIPanel>(gameObject, "BoxIconPanel");
		}
		if(UISprite_Icon == null)
		{
			UISprite_Icon = NGUIUtils.FindUIObject<UISprite>(gameObject, "Icon");
		}
		if(TweenScale_Icon == null)
		{
			TweenScale_Icon = NGUIUtils.FindUIObject<TweenScale>(gameObject, "Icon");
		}
		if(UISprite_FreeTips == null)
		{
			UISprite_FreeTips = NGUIUtils.FindUIObject<UISprite>(gameObject, "FreeTips");
		}
		if(UISprite_MysteryBoxBackground == null)
		{
			UISprite_MysteryBoxBackground = NGUIUtils.FindUIObject<UISprite>(gameObject, "MysteryBoxBackground");
		}
		if(UISprite_GuideBoxFinger == null)
		{
			UISprite_GuideBoxFinger = NGUIUtils.FindUIObject<UISprite>(gameObject, "GuideBoxFinger");
		}
		if(TweenPosition_GuideBoxFinger == null)
		{
			TweenPosition_GuideBoxFinger = NGUIUtils.FindUIObject<TweenPosition>(gameObject, "GuideBoxFinger");
		}
		if(UILabel_RankItemRankLab == null)
		{
			UILabel_RankItemRankLab = NGUIUtils.FindUIObject<UILabel>(gameObject, "RankItemRankLab");
		}
		if(UILabel_RankItemIDLab == null)
		{
			UILabel_RankItemIDLab = NGUIUtils.FindUIObject<UILabel>(gameObject, "RankItemIDLab");
		}
		if(UISprite_RankItemHeadBg == null)
		{
			UISprite_RankItemHeadBg = NGUIUtils.FindUIObject<UISprite>(gameObject, "RankItemHeadBg");
		}
		if(UISprite_RankItemHead == null)
		{
			UISprite_RankItemHead = NGUIUtils.FindUIObject<UISprite>(gameObject, "RankItemHead");
		}
		if(UILabel_RankItemNameLab == null)
		{
			UILabel_RankItemNameLab = NGUIUtils.FindUIObject<UILabel>(gameObject, "RankItemNameLab");
		}
		if(UISprite_RankItemIcon == null)
		{
			UISprite_RankItemIcon = NGUIUtils.FindUIObject<UISprite>(gameObject, "RankItemIcon");
		}
		if(UIGrid_RankGrid == null)
		{
			UIGrid_RankGrid = NGUIUtils.FindUIObject<UIGrid>(gameObject, "RankGrid");
		}
		if(UILabel_Tips == null)
		{
			UILabel_Tips = NGUIUtils.FindUIObject<UILabel>(gameObject, "Tips");
		}
		if(UISprite_ShareBtn == null)
		{
			UISprite_ShareBtn = NGUIUtils.FindUIObject<UISprite>(gameObject, "ShareBtn");
		}
		if(UISprite_HighScoreBg == null)
		{
			UISprite_HighScoreBg = NGUIUtils.FindUIObject<UISprite>(gameObject, "HighScoreBg");
		}
		if(TweenScale_HighScoreBg == null)
		{
			TweenScale_HighScoreBg = NGUIUtils.FindUIObject<TweenScale>(gameObject, "HighScoreBg");
		}
		if(UILabel_HighScoreLab == null)
		{
			UILabel_HighScoreLab = NGUIUtils.FindUIObject<UILabel>(gameObject, "HighScoreLab");
		}
		if(TweenScale_HighScoreLab == null)
		{
			TweenScale_HighScoreLab = NGUIUtils.FindUIObject<TweenScale>(gameObject, "HighScoreLab");
		}
		if(UILabel_ScoreMultiply == null)
		{
			UILabel_ScoreMultiply = NGUIUtils.FindUIObject<UILabel>(gameObject, "ScoreMultiply");
		}
		if(UILabel_ResultGoldLab == null)
		{
			UILabel_ResultGoldLab = NGUIUtils.FindUIObject<UILabel>(gameObject, "ResultGoldLab");
		}
		if(TweenScale_ResultGoldLab == null)
		{
			TweenScale_ResultGoldLab = NGUIUtils.FindUIObject<TweenScale>(gameObject, "ResultGoldLab");
		}
		if(UISprite_ResulGoldIcon == null)
		{
			UISprite_ResulGoldIcon = NGUIUtils.FindUIObject<UISprite>(gameObject, "ResulGoldIcon");
		}
		if(TweenScale_ResulGoldIcon == null)
		{
			TweenScale_ResulGoldIcon = NGUIUtils.FindUIObject<TweenScale>(gameObject, "ResulGoldIcon");
		}
		// Three lookups share the name DoubleGoldBtn and yield a UISprite, a UIButton and a
		// UIButtonScale. If that object is renamed, all three strings must change together to keep
		// resolving the same object.
		if(UISprite_DoubleGoldBtn == null)
		{
			UISprite_DoubleGoldBtn = NGUIUtils.FindUIObject<UISprite>(gameObject, "DoubleGoldBtn");
		}
		if(UIButton_DoubleGoldBtn == null)
		{
			UIButton_DoubleGoldBtn = NGUIUtils.FindUIObject<UIButton>(gameObject, "DoubleGoldBtn");
		}
		if(UIButtonScale_DoubleGoldBtn == null)
		{
			UIButtonScale_DoubleGoldBtn = NGUIUtils.FindUIObject<UIButtonScale>(gameObject, "DoubleGoldBtn");
		}
		if(UISprite_DoubleGoldIcon == null)
		{
			UISprite_DoubleGoldIcon = NGUIUtils.FindUIObject<UISprite>(gameObject, "DoubleGoldIcon");
		}
		if(UILabel_DoubleGoldLabel == null)
		{
			UILabel_DoubleGoldLabel = NGUIUtils.FindUIObject<UILabel>(gameObject, "DoubleGoldLabel");
		}
		// NewHighScore likewise yields a sprite plus both a scale tween and a position tween under
		// one name.
		if(UISprite_NewHighScore == null)
		{
			UISprite_NewHighScore = NGUIUtils.FindUIObject<UISprite>(gameObject, "NewHighScore");
		}
		if(TweenScale_NewHighScore == null)
		{
			TweenScale_NewHighScore = NGUIUtils.FindUIObject<TweenScale>(gameObject, "NewHighScore");
		}
		if(TweenPosition_NewHighScore == null)
		{
			TweenPosition_NewHighScore = NGUIUtils.FindUIObject<TweenPosition>(gameObject, "NewHighScore");
		}
		if(UICamera__Camera == null)
		{
			UICamera__Camera = NGUIUtils.FindUIObject<UICamera>(gameObject, "_Camera");
		}
		if(TweenPosition_CharacterTrans == null)
		{
			TweenPosition_CharacterTrans = NGUIUtils.FindUIObject<TweenPosition>(gameObject, "CharacterTrans");
		}
		if(UITexture_GiftIconTex == null)
		{
			UITexture_GiftIconTex = NGUIUtils.FindUIObject<UITexture>(gameObject, "GiftIconTex");
		}
		// GiftIconTex resolves to a texture, a button and a position tween, all by the same name.
		if(UIButton_GiftIconTex == null)
		{
			UIButton_GiftIconTex = NGUIUtils.FindUIObject<UIButton>(gameObject, "GiftIconTex");
		}
		if(TweenPosition_GiftIconTex == null)
		{
			TweenPosition_GiftIconTex = NGUIUtils.FindUIObject<TweenPosition>(gameObject, "GiftIconTex");
		}
		if(UIPanel_GuideMaskPanel == null)
		{
			UIPanel_GuideMaskPanel = NGUIUtils.FindUIObject<UIPanel>(gameObject, "GuideMaskPanel");
		}
		// This is the last lookup. A field added to the class needs a matching block here; without
		// one it stays null unless it is assigned in the Inspector.
		if(UISprite_GuideMask == null)
		{
			UISprite_GuideMask = NGUIUtils.FindUIObject<UISprite>(gameObject, "GuideMask");
		}
	}
}
