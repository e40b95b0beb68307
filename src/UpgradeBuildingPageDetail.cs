///恭喜您发现了这里有自刷新代码！！！不能再手动改此文件咯

using UnityEngine;

/// <summary>
/// Holds references to the upgrade-building page script, its camera, a building item widget and a
/// grid with its tween. Init runs the base setup and then FillUIData. FillUIData fills only fields
/// that are still null, searching by child name and component type, so inspector-assigned
/// references are kept.
/// </summary>
public class UpgradeBuildingPageDetail : BasePageUI
{
    public UpgradeBuildingPage UpgradeBuildingPage_UpgradeBuildingPage;
    public UICamera UICamera__Camera;
    public UIWidget UIWidget_BuildingItem;
    public BuildingItem BuildingItem_BuildingItem;
    public UIGrid UIGrid_Grid;
    public TweenPosition TweenPosition_Grid;

    public override void Init()
    {
        base.Init();
        FillUIData();
    }

    /// <summary>
    /// Each block searches only while its field is null, so repeat calls leave existing references
    /// alone.
    /// </summary>
    public void FillUIData()
    {
        if(UpgradeBuildingPage_UpgradeBuildingPage == null)
        {
            UpgradeBuildingPage_UpgradeBuildingPage = NGUIUtils.FindUIObject<UpgradeBuildingPage>(gameObject, "UpgradeBuildingPage");
        }
        if(UICamera__Camera == null)
        {
            // Searched under "_Camera", with the leading underscore, which is also why the field
            // name holds a double underscore.
            UICamera__Camera = NGUIUtils.FindUIObject<UICamera>(gameObject, "_Camera");
        }
        if(UIWidget_BuildingItem == null)
        {
            // "BuildingItem" is searched twice, once as a UIWidget and once as a BuildingItem
            // component; "Grid" is handled the same way with a UIGrid and a TweenPosition.
            UIWidget_BuildingItem = NGUIUtils.FindUIObject<UIWidget>(gameObject, "BuildingItem");
        }
        if(BuildingItem_BuildingItem == null)
        {
            BuildingItem_BuildingItem = NGUIUtils.FindUIObject<BuildingItem>(gameObject, "BuildingItem");
        }
        if(UIGrid_Grid == null)
        {
            UIGrid_Grid = NGUIUtils.FindUIObject<UIGrid>(gameObject, "Grid");
        }
        if(TweenPosition_Grid == null)
        {
            TweenPosition_Grid = NGUIUtils.FindUIObject<TweenPosition>(gameObject, "Grid");
        }
    }

}
