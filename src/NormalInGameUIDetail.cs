/*
 * Holds references to the NGUI widgets of the in-game HUD and fills in any that are null when Init
 * runs. Init calls base.Init and then the overriding FillUIData, which calls
 * NGUIUtils.FindUIObject for each empty field with this gameObject, the component type and a node
 * name. Score, coin and prompt nodes are each looked up more than once, once for every component
 * type a field needs.
 */
using UnityEngine;

/***** 该脚本由机器自动生成，不要手动修改！****/
///   @brief
/// 正常游戏界面详情 NormalInGameUIDetail
/// </summary>
public class NormalInGameUIDetail : BasePageUI
{
	public NormalInGameUI NormalInGameUI_NormalInGameUI;
	public UISprite UISprite_popHighScoreBg;
	/// <summary>
	/// Looked up under popHighScoreBg, the same node as the sprite above, as a HighScoreGapMgr
	/// component.
	/// </summary>
	public HighScoreGapMgr HighScoreGapMgr_popHighScoreBg;
	public UILabel UILabel_popHighScoreLab;
	public UISprite UISprite_CharacterHead;
	public UISprite UISprite_ScoreBg;
	/// <summary>
	/// TweenPosition on the ScoreBg node, so the score background's sprite and its tween come from
	/// one node.
	/// </summary>
	public TweenPosition TweenPosition_ScoreBg;
	public UILabel UILabel_MaxScore;
	public UIWidget UIWidget_ScoreMultiplyContainer;
	public UILabel UILabel_ScoreMultiply;
	public UISprite UISprite_coinBg;
	/// <summary>
	/// The coin background follows the same pattern as ScoreBg: one sprite and one TweenPosition,
	/// both from coinBg.
	/// </summary>
	public TweenPosition TweenPosition_coinBg;
	public UILabel UILabel_GoldNum;
	public UISprite UISprite_Coin;
	public UIPanel UIPanel_PromptAnimPanel;
	/// <summary>
	/// Both this field and the UIPanel above are looked up under PromptAnimPanel, one per component
	/// type.
	/// </summary>
	public PromptAnimPanel PromptAnimPanel_PromptAnimPanel;
	public UIAnchor UIAnchor_AnchorBottomLeft;
	public EffectProcessMgr EffectProcessMgr_EffectProcessMgrUI;
	public PetSkillProcessItem PetSkillProcessItem_PetSkillProcessItem;

	/// <summary>
	/// base.Init runs first, then FillUIData fills whichever fields are still null.
	/// </summary>
	public override void Init()
	{
		base.Init();
		FillUIData();
	}

	/// <summary>
	/// Overrides the base FillUIData. A field that is already set is skipped, and a lookup that
	/// returns null leaves its field null without stopping the later blocks.
	/// </summary>
	public override void FillUIData()
	{
		if(NormalInGameUI_NormalInGameUI == null) {
			NormalInGameUI_NormalInGameUI = NGUIUtils.FindUIObject<NormalInGameUI>(gameObject, "NormalInGameUI");
		}
		if(UISprite_popHighScoreBg == null) {
			UISprite_popHighScoreBg = NGUIUtils.FindUIObject<UISprite>(gameObject, "popHighScoreBg");
		}
		if(HighScoreGapMgr_popHighScoreBg == null) {
			HighScoreGapMgr_popHighScoreBg = NGUIUtils.FindUIObject<HighScoreGapMgr>(gameObject, "popHighScoreBg");
		}
		if(UILabel_popHighScoreLab == null) {
			UILabel_popHighScoreLab = NGUIUtils.FindUIObject<UILabel>(gameObject, "popHighScoreLab");
		}
		if(UISprite_CharacterHead == null) {
			UISprite_CharacterHead = NGUIUtils.FindUIObject<UISprite>(gameObject, "CharacterHead");
		}
		if(UISprite_ScoreBg == null) {
			UISprite_ScoreBg = NGUIUtils.FindUIObject<UISprite>(gameObject, "ScoreBg");
		}
		if(TweenPosition_ScoreBg == null) {
			TweenPosition_ScoreBg = NGUIUtils.FindUIObject<TweenPosition>(gameObject, "ScoreBg");
		}
		if(UILabel_MaxScore == null) {
			UILabel_MaxScore = NGUIUtils.FindUIObject<UILabel>(gameObject, "MaxScore");
		}
		if(UIWidget_ScoreMultiplyContainer == null) {
			UIWidget_ScoreMultiplyContainer = NGUIUtils.FindUIObject<UIWidget>(gameObject, "ScoreMultiplyContainer");
		}
		if(UILabel_ScoreMultiply == null) {
			UILabel_ScoreMultiply = NGUIUtils.FindUIObject<UILabel>(gameObject, "ScoreMultiply");
		}
		if(UISprite_coinBg == null) {
			UISprite_coinBg = NGUIUtils.FindUIObject<UISprite>(gameObject, "coinBg");
		}
		if(TweenPosition_coinBg == null) {
			TweenPosition_coinBg = NGUIUtils.FindUIObject<TweenPosition>(gameObject, "coinBg");
		}
		if(UILabel_GoldNum == null) {
			UILabel_GoldNum = NGUIUtils.FindUIObject<UILabel>(gameObject, "GoldNum");
		}
		if(UISprite_Coin == null) {
			UISprite_Coin = NGUIUtils.FindUIObject<UISprite>(gameObject, "Coin");
		}
		if(UIPanel_PromptAnimPanel == null) {
			UIPanel_PromptAnimPanel = NGUIUtils.FindUIObject<UIPanel>(gameObject, "PromptAnimPanel");
		}
		if(PromptAnimPanel_PromptAnimPanel == null) {
			PromptAnimPanel_PromptAnimPanel = NGUIUtils.FindUIObject<PromptAnimPanel>(gameObject, "PromptAnimPanel");
		}
		if(UIAnchor_AnchorBottomLeft == null) {
			UIAnchor_AnchorBottomLeft = NGUIUtils.FindUIObject<UIAnchor>(gameObject, "AnchorBottomLeft");
		}
		if(EffectProcessMgr_EffectProcessMgrUI == null) {
			EffectProcessMgr_EffectProcessMgrUI = NGUIUtils.FindUIObject<EffectProcessMgr>(gameObject, "EffectProcessMgrUI");
		}
		if(PetSkillProcessItem_PetSkillProcessItem == null) {
			PetSkillProcessItem_PetSkillProcessItem = NGUIUtils.FindUIObject<PetSkillProcessItem>(gameObject, "PetSkillProcessItem");
		}
	}
}
