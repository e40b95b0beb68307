/*
 * Popup listing achievement rows. Init wires the close button and switches the grid to custom
 * sorting. Each Open resets the scroll, adds an AchievementItem for each saved entry not yet
 * shown, lays out the grid and sends a tracking click. Rows are ordered by their GameObject names
 * in descending ordinal order; each name is set by the row from its progress.
 */
using UnityEngine;
using System.Collections.Generic;
using Cross;
using GameResource;

public class AchievementPopUp : AchievementPopUpDetail {
    private const string achvItemPrefabPath = "Prefabs/UI/Achievement/AchievementItem";
    private GameObject achvItemObj;

    public override int BaseUISettingState
    {
        get { return (int)(BASE_UI_SETTING_STATE.UseBoxCollider | BASE_UI_SETTING_STATE.UseBlackMask); }
    }

    public override void Init()
    {
        base.Init();

        InitEvent();

        UIGrid_Grid.onCustomSort = CustomSort;
        // With custom sorting, Reposition orders the children with CustomSort.
        UIGrid_Grid.sorting = UIGrid.Sorting.Custom;
    }

    public void InitEvent()
    {
		AddUIClickEvent (UIButton_CloseButton.gameObject, OnCloseBtnClick);
    }

    public override void Open(bool bShowOpenAnimation,System.Action kOnOpenSuccess)
    {
        base.Open(bShowOpenAnimation, kOnOpenSuccess);

        InitGrid();
        // Runs after InitGrid, so newly added rows are included when the grid is enabled and laid
        // out again.
        UpdateGridOrder();

        DsTrack.Click(DlogSceneName.achieveSys, DlogButtonName.openPage, string.Empty);
    }

    private void InitGrid()
    {      
        // 位置复位
        UIScrollView_ScrollView.ResetPosition();

        // 加载成就项预制体
        achvItemObj = Resources.Load(achvItemPrefabPath, typeof(GameObject)) as GameObject;

        List<AchvItemSaveData> achvList = GDM.getSaveAbleData<NewAchievementSaveData>().mNewAchvList;
        if(null== achvList)
        {
            Debug.LogError("InitGrid, achvList  == null");
            return;
        }
        // Items are built only once; reopening with the same list skips rebuilding. If the grid
        // has fewer children than the list, only the missing items are added.
        int existingCount = UIGrid_Grid.GetChildList().Count;
        // Existing rows are kept. With 3 rows and 5 saved entries, only entries 3 and 4 are
        // created.
        if (existingCount >= achvList.Count)
        {
            return;
        }

        // 根据数据初始化成就列表
        for (int i = existingCount; i < achvList.Count; i++)
        {
            GameObject obj = NGUITools.AddChild(UIGrid_Grid.gameObject, achvItemObj);
            AchievementItem item = obj.GetComponent<AchievementItem>();
            if (item != null)
            {
                item.Init(achvList[i]);
            }
        }

        // item排序
        UIGrid_Grid.Reposition();
    }

    // 更新item排序
    private object UpdateGridOrder(params object[] objs)
    {
        UIGrid_Grid.enabled = true;
        UIGrid_Grid.Reposition();

        return null;
    }

    public void OnCloseBtnClick(GameObject go)
    {
        UIManager.UnPop(this);
    }

    private void OnDestroy()
    {
    }

    private int CustomSort(Transform a, Transform b)
    {
        // The negated ordinal compare sorts descending: "1", then "0.5", then "-1".
        return -System.String.Compare(a.name, b.name, System.StringComparison.Ordinal);
    }
}
