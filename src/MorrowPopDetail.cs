/*
 * Collects typed references to the NGUI widgets of a pop-up detail view, so other code can use
 * fields instead of searching the hierarchy. Init runs the base setup and then FillUIData.
 * FillUIData fills each field that is still null by calling NGUIUtils.FindUIObject with the
 * field's component type and a child name. Fields assigned beforehand, for example in the Unity
 * inspector, keep their values.
 */
using UnityEngine;
using DataContract;
//<summary>
//摇钱树:详情界面
//</summary>
public class MorrowPopDetail : BasePopUI {
    public MorrowPop MorrowPop_MorrowPop;
    public UILabel UILabel_Title;
    public UISprite UISprite_GetBtn;
    public UIPlaySound UIPlaySound_BackButton;
    public UIButtonScale UIButtonScale_BackButton;
    public UISprite UISprite_NameContainer;
    public UILabel UILabel_ItemName;
    public UIPanel UIPanel_Star;
    public UIGrid UIGrid_Star;
    public UIGrid UIGrid_ItemDialogGrid;
    public GainItem GainItem_ItemDialogGainItem;
    public override void Init() {
        base.Init();
        FillUIData();
    }

    /// <summary>
    /// The null checks mean a repeated call searches only for fields not yet found. A field whose
    /// lookup leaves it null is tried again on the next call.
    /// </summary>
    public override void FillUIData() {
        if(null == MorrowPop_MorrowPop) {
            MorrowPop_MorrowPop = NGUIUtils.FindUIObject<MorrowPop>(gameObject, "MorrowPop");
        }
        if(null == UILabel_Title) {
            UILabel_Title = NGUIUtils.FindUIObject<UILabel>(gameObject,"Title");
        }
        if(null == UISprite_GetBtn) {
            UISprite_GetBtn = NGUIUtils.FindUIObject<UISprite>(gameObject,"GetBtn");
        }
        // BackButton is looked up twice with different component types, which gives one field for
        // its sound and one for its press-scale effect.
        if(null == UIPlaySound_BackButton) {
            UIPlaySound_BackButton = NGUIUtils.FindUIObject<UIPlaySound>(gameObject,"BackButton");
        }
        if(null == UIButtonScale_BackButton) {
            UIButtonScale_BackButton = NGUIUtils.FindUIObject<UIButtonScale>(gameObject,"BackButton");
        }
        if(null == UISprite_NameContainer) {
            UISprite_NameContainer = NGUIUtils.FindUIObject<UISprite>(gameObject,"NameContainer");
        }
        if(null == UILabel_ItemName) {
            UILabel_ItemName = NGUIUtils.FindUIObject<UILabel>(gameObject,"ItemName");
        }
        // Star is also looked up twice, once as a UIPanel and once as a UIGrid.
        if(null == UIPanel_Star) {
            UIPanel_Star = NGUIUtils.FindUIObject<UIPanel>(gameObject,"Star");
        }
        if(null == UIGrid_Star) {
            UIGrid_Star = NGUIUtils.FindUIObject<UIGrid>(gameObject,"Star");
        }
        if(null == UIGrid_ItemDialogGrid) {
            UIGrid_ItemDialogGrid = NGUIUtils.FindUIObject<UIGrid>(gameObject,"ItemDialogGrid");
        }
        if(null == GainItem_ItemDialogGainItem) {
            GainItem_ItemDialogGainItem = NGUIUtils.FindUIObject<GainItem>(gameObject,"ItemDialogGainItem");
        }
    }
}
