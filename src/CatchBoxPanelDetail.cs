/*
 * Binds the catch-box panel's NGUI components to public fields. Init runs the base initialisation
 * and then FillUIData. FillUIData walks the fields in declaration order; for each one still null,
 * it calls NGUIUtils.FindUIObject with this gameObject, a node name and the wanted component type.
 * References already assigned, for example through Unity's serialised public fields, are left as
 * they are. The fields form one grid with its scale tween, plus four numbered box slots, each with
 * a background sprite, a position tween, a box sprite, and a warning sprite with a colour tween.
 */
using Assets.Game.AppScripts.StaticLibrary.SystemLib;
using Assets.Game.AppScripts.StaticLibrary.NGUIBaseFun;
using UnityEngine;
using Assets.Game.AppScripts.StaticLibrary.NetLib;
using Assets.Game.AppScripts.StaticLibrary.LanguageLib;


public class CatchBoxPanelDetail : BaseSubUI
{
	/// <summary>
	/// UIPanel_CatchBoxPanel and CatchBoxPanel_CatchBoxPanel are both looked up under the name
	/// "CatchBoxPanel", only with different component types.
	/// </summary>
	public UIPanel UIPanel_CatchBoxPanel;
	public CatchBoxPanel CatchBoxPanel_CatchBoxPanel;
	public UIGrid UIGrid_BoxBgGrid;
	public TweenScale TweenScale_BoxBgGrid;
	/// <summary>
	/// The slots 0 to 3 are parallel sets whose node names end in the slot index, and each field is
	/// named as component type plus node name.
	/// </summary>
	public UISprite UISprite_BoxBg0;
	public TweenPosition TweenPosition_BoxBg0;
	public UISprite UISprite_BoxSprite0;
	public TweenColor TweenColor_WarningTexture0;
	public UISprite UISprite_WarningTexture0;
	public UISprite UISprite_BoxBg1;
	public TweenPosition TweenPosition_BoxBg1;
	public TweenColor TweenColor_WarningTexture1;
	public UISprite UISprite_WarningTexture1;
	public UISprite UISprite_BoxSprite1;
	public UISprite UISprite_BoxBg2;
	public TweenPosition TweenPosition_BoxBg2;
	public TweenColor TweenColor_WarningTexture2;
	public UISprite UISprite_WarningTexture2;
	public UISprite UISprite_BoxSprite2;
	public UISprite UISprite_BoxBg3;
	public TweenPosition TweenPosition_BoxBg3;
	public UISprite UISprite_BoxSprite3;
	public TweenColor TweenColor_WarningTexture3;
	public UISprite UISprite_WarningTexture3;

	/// <summary>
	/// Base initialisation runs before the lookups, so the base Init cannot rely on these fields
	/// unless they were assigned beforehand.
	/// </summary>
	public override void Init(){
		base.Init();
		FillUIData();
	}

	public override void FillUIData(){
		// Unity's overloaded == treats a destroyed component as null, so such a stale reference is
		// replaced by a fresh lookup.
		if(UIPanel_CatchBoxPanel == null) {
			UIPanel_CatchBoxPanel = NGUIUtils.FindUIObject<UIPanel>(gameObject, "CatchBoxPanel");
		}
		if(CatchBoxPanel_CatchBoxPanel == null) {
			CatchBoxPanel_CatchBoxPanel = NGUIUtils.FindUIObject<CatchBoxPanel>(gameObject, "CatchBoxPanel");
		}
		if(UIGrid_BoxBgGrid == null) {
			UIGrid_BoxBgGrid = NGUIUtils.FindUIObject<UIGrid>(gameObject, "BoxBgGrid");
		}
		if(TweenScale_BoxBgGrid == null) {
			TweenScale_BoxBgGrid = NGUIUtils.FindUIObject<TweenScale>(gameObject, "BoxBgGrid");
		}
		// Renaming a slot node in the prefab means changing its string here too, or the lookup no
		// longer targets it.
		if(UISprite_BoxBg0 == null) {
			UISprite_BoxBg0 = NGUIUtils.FindUIObject<UISprite>(gameObject, "BoxBg0");
		}
		if(TweenPosition_BoxBg0 == null) {
			TweenPosition_BoxBg0 = NGUIUtils.FindUIObject<TweenPosition>(gameObject, "BoxBg0");
		}
		if(UISprite_BoxSprite0 == null) {
			UISprite_BoxSprite0 = NGUIUtils.FindUIObject<UISprite>(gameObject, "BoxSprite0");
		}
		if(TweenColor_WarningTexture0 == null) {
			TweenColor_WarningTexture0 = NGUIUtils.FindUIObject<TweenColor>(gameObject, "WarningTexture0");
		}
		if(UISprite_WarningTexture0 == null) {
			UISprite_WarningTexture0 = NGUIUtils.FindUIObject<UISprite>(gameObject, "WarningTexture0");
		}
		if(UISprite_BoxBg1 == null) {
			UISprite_BoxBg1 = NGUIUtils.FindUIObject<UISprite>(gameObject, "BoxBg1");
		}
		if(TweenPosition_BoxBg1 == null) {
			TweenPosition_BoxBg1 = NGUIUtils.FindUIObject<TweenPosition>(gameObject, "BoxBg1");
		}
		if(TweenColor_WarningTexture1 == null) {
			TweenColor_WarningTexture1 = NGUIUtils.FindUIObject<TweenColor>(gameObject, "WarningTexture1");
		}
		if(UISprite_WarningTexture1 == null) {
			UISprite_WarningTexture1 = NGUIUtils.FindUIObject<UISprite>(gameObject, "WarningTexture1");
		}
		if(UISprite_BoxSprite1 == null) {
			UISprite_BoxSprite1 = NGUIUtils.FindUIObject<UISprite>(gameObject, "BoxSprite1");
		}
		if(UISprite_BoxBg2 == null) {
			UISprite_BoxBg2 = NGUIUtils.FindUIObject<UISprite>(gameObject, "BoxBg2");
		}
		if(TweenPosition_BoxBg2 == null) {
			TweenPosition_BoxBg2 = NGUIUtils.FindUIObject<TweenPosition>(gameObject, "BoxBg2");
		}
		if(TweenColor_WarningTexture2 == null) {
			TweenColor_WarningTexture2 = NGUIUtils.FindUIObject<TweenColor>(gameObject, "WarningTexture2");
		}
		if(UISprite_WarningTexture2 == null) {
			UISprite_WarningTexture2 = NGUIUtils.FindUIObject<UISprite>(gameObject, "WarningTexture2");
		}
		if(UISprite_BoxSprite2 == null) {
			UISprite_BoxSprite2 = NGUIUtils.FindUIObject<UISprite>(gameObject, "BoxSprite2");
		}
		if(UISprite_BoxBg3 == null) {
			UISprite_BoxBg3 = NGUIUtils.FindUIObject<UISprite>(gameObject, "BoxBg3");
		}
		if(TweenPosition_BoxBg3 == null) {
			TweenPosition_BoxBg3 = NGUIUtils.FindUIObject<TweenPosition>(gameObject, "BoxBg3");
		}
		if(UISprite_BoxSprite3 == null) {
			UISprite_BoxSprite3 = NGUIUtils.FindUIObject<UISprite>(gameObject, "BoxSprite3");
		}
		if(TweenColor_WarningTexture3 == null) {
			TweenColor_WarningTexture3 = NGUIUtils.FindUIObject<TweenColor>(gameObject, "WarningTexture3");
		}
		// The checks are independent, so calling FillUIData again only retries fields that are
		// still null and never replaces filled ones.
		if(UISprite_WarningTexture3 == null) {
			UISprite_WarningTexture3 = NGUIUtils.FindUIObject<UISprite>(gameObject, "WarningTexture3");
		}
	}
}
