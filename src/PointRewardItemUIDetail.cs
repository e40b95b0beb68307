/*
 * Holds references to the widgets of one point-reward entry and fills in any that are null when
 * Init runs. Init calls base.Init and then FillUIData, which looks up each empty field with
 * NGUIUtils.FindUIObject by component type and node name. The same node names also appear as
 * fields of PointShopPageDetail.
 */
using UnityEngine;

/***** 该脚本由机器自动生成，不要手动修改！****/
///   @brief
/// PointRewardItemUI的收集的对象 PointRewardItemUIDetail
/// </summary>
public class PointRewardItemUIDetail : BaseSubUI
{
	public UISprite UISprite_PointRewardItemUI;
	public UILabel UILabel_RewardName;
	public UISprite UISprite_RewardIcon;
	public UILabel UILabel_NumLabel;
	/// <summary>
	/// The Exchange node supplies three fields: its sprite, its button and its button scale.
	/// </summary>
	public UISprite UISprite_Exchange;
	public UIButton UIButton_Exchange;
	public UIButtonScale UIButtonScale_Exchange;
	public UILabel UILabel_ExchangeLabel;
	public UISprite UISprite_ExchangeSprite;
	public UILabel UILabel_Label;

	public override void Init()
	{
		base.Init();
		FillUIData();
	}

	/// <summary>
	/// Only fields that are still null are assigned, so references set earlier survive, and
	/// repeated calls only retry the missing ones.
	/// </summary>
	public override void FillUIData()
	{
		if(UISprite_PointRewardItemUI == null) {
			UISprite_PointRewardItemUI = NGUIUtils.FindUIObject<UISprite>(gameObject, "PointRewardItemUI");
		}
		if(UILabel_RewardName == null) {
			UILabel_RewardName = NGUIUtils.FindUIObject<UILabel>(gameObject, "RewardName");
		}
		if(UISprite_RewardIcon == null) {
			UISprite_RewardIcon = NGUIUtils.FindUIObject<UISprite>(gameObject, "RewardIcon");
		}
		if(UILabel_NumLabel == null) {
			UILabel_NumLabel = NGUIUtils.FindUIObject<UILabel>(gameObject, "NumLabel");
		}
		if(UISprite_Exchange == null) {
			UISprite_Exchange = NGUIUtils.FindUIObject<UISprite>(gameObject, "Exchange");
		}
		if(UIButton_Exchange == null) {
			UIButton_Exchange = NGUIUtils.FindUIObject<UIButton>(gameObject, "Exchange");
		}
		if(UIButtonScale_Exchange == null) {
			UIButtonScale_Exchange = NGUIUtils.FindUIObject<UIButtonScale>(gameObject, "Exchange");
		}
		if(UILabel_ExchangeLabel == null) {
			UILabel_ExchangeLabel = NGUIUtils.FindUIObject<UILabel>(gameObject, "ExchangeLabel");
		}
		if(UISprite_ExchangeSprite == null) {
			UISprite_ExchangeSprite = NGUIUtils.FindUIObject<UISprite>(gameObject, "ExchangeSprite");
		}
		if(UILabel_Label == null) {
			UILabel_Label = NGUIUtils.FindUIObject<UILabel>(gameObject, "Label");
		}
	}
}
