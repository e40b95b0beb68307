/*
 * Caches the NGUI parts of the achievement pop-up. Init runs the base pop-up setup and then
 * FillUIData, which fills each public field still null by searching this GameObject for a child of
 * the given name. Fields wired in the inspector stay as they are.
 */
using UnityEngine;

public class AchievementPopUpDetail : BasePopUI {
    public AchievementPopUp AchievementPopUp_AchievementPopUp;
    public UICamera UICamera__Camera;
    public UISprite UISprite_CloseButton;
    public UIButton UIButton_CloseButton;
    public UIButtonScale UIButtonScale_CloseButton;
    public UIPanel UIPanel_ScrollView;
    public UIScrollView UIScrollView_ScrollView;
    public UIGrid UIGrid_Grid;

    public override void Init() {
        base.Init();
        FillUIData();
    }

    /// <summary>
    /// Declared as an override, so code holding a BasePopUI reference reaches these lookups too. A
    /// repeat call only retries fields that are still null.
    /// </summary>
    public override void FillUIData() {
        if(	AchievementPopUp_AchievementPopUp == null){
            AchievementPopUp_AchievementPopUp = NGUIUtils.FindUIObject<AchievementPopUp>(gameObject, "AchievementPopUp");
        }
        if(	UICamera__Camera == null){
            UICamera__Camera = NGUIUtils.FindUIObject<UICamera>(gameObject, "_Camera");
        }
        if(	UISprite_CloseButton == null){
            // Three fields take components from the same CloseButton child: its sprite, its button
            // and its scale effect.
            UISprite_CloseButton = NGUIUtils.FindUIObject<UISprite>(gameObject, "CloseButton");
        }
        if(	UIButton_CloseButton == null){
            UIButton_CloseButton = NGUIUtils.FindUIObject<UIButton>(gameObject, "CloseButton");
        }
        if(	UIButtonScale_CloseButton == null){
            UIButtonScale_CloseButton = NGUIUtils.FindUIObject<UIButtonScale>(gameObject, "CloseButton");
        }
        if(	UIPanel_ScrollView == null){
            UIPanel_ScrollView = NGUIUtils.FindUIObject<UIPanel>(gameObject, "ScrollView");
        }
        if(	UIScrollView_ScrollView == null){
            UIScrollView_ScrollView = NGUIUtils.FindUIObject<UIScrollView>(gameObject, "ScrollView");
        }
        if(	UIGrid_Grid == null){
            UIGrid_Grid = NGUIUtils.FindUIObject<UIGrid>(gameObject, "Grid");
        }
    }
}
