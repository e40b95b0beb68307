/*
 * Binds the record pop-up's scene references: Init runs the base setup and then FillUIData, which
 * fills each still-null public field by passing this gameObject, a component type and a child name
 * to NGUIUtils.FindUIObject.
 */
using UnityEngine;

public class CollectExchangeRecordPopUpDetail : BasePopUI
{
    public CollectExchangeRecordPopUp CollectExchangeRecordPopUp_CollectExchangeRecordPopUp;
    public UIPanel UIPanel_ScrollView;
    public UIScrollView UIScrollView_ScrollView;
    public UIGrid UIGrid_Grid;
    public UILabel UILabel_ItemLabel;

    public override void Init()
    {
        base.Init();
        FillUIData();
    }

    public void FillUIData()
    {
        // Each lookup runs only while its field is null. A reference already assigned in the
        // Inspector is kept, and a repeat call re-queries only the fields that are still missing.
        if (CollectExchangeRecordPopUp_CollectExchangeRecordPopUp == null)
            CollectExchangeRecordPopUp_CollectExchangeRecordPopUp = NGUIUtils.FindUIObject<CollectExchangeRecordPopUp>(gameObject, "CollectExchangeRecordPopUp");

        if (UIPanel_ScrollView == null)
            UIPanel_ScrollView = NGUIUtils.FindUIObject<UIPanel>(gameObject, "ScrollView");

        if (UIScrollView_ScrollView == null)
            UIScrollView_ScrollView = NGUIUtils.FindUIObject<UIScrollView>(gameObject, "ScrollView");

        if (UIGrid_Grid == null)
            UIGrid_Grid = NGUIUtils.FindUIObject<UIGrid>(gameObject, "Grid");

        if (UILabel_ItemLabel == null)
            UILabel_ItemLabel = NGUIUtils.FindUIObject<UILabel>(gameObject, "ItemLabel");
    }
}
