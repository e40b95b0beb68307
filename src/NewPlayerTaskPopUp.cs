/*
 * Shows the newcomer training camp: three day tabs, each with a grid of up to six task rows and a
 * progress bar. Open builds the grids once, picks a tab and refreshes the tabs, progress and red
 * dots. The tab is the latest day with a claimable reward, otherwise the saved day clamped to
 * 1..3. Task rows talk back through two global events: the progress event refreshes the red dots
 * and the visible bar, and the grid event repositions all three grids. taskTab must stay within
 * 1..3 because it indexes mTaskBar. Init registers the listeners, and OnDestroy removes them.
 */
using UnityEngine;

/// <summary>
/// 每日任务
/// </summary>
public class NewPlayerTaskPopUp : NewPlayerTaskPopUpDetail {
    #region EditableInspector
    //============进度条=============
    [SerializeField]
    public TaskProgressBar[] mTaskBar = new TaskProgressBar[3];
    #endregion
    /// <summary>
    /// UI是否开启
    /// </summary>
    public override int BaseUISettingState
    {
        get
        {
            return (int)BASE_UI_SETTING_STATE.UseBoxCollider
                         | (int)BASE_UI_SETTING_STATE.UseBlackMask;
        }
    }

    //选择监听
    int taskTab = 1;

    GameObject taskItemObj;
    /// <summary>
    /// Caps the rows built per day.
    /// </summary>
    private const int MAX_NEW_PLAYER_TASK = 6;
    private const string taskItemPrefabPath = "Prefabs/UI/NewPlayerTask/NewPlayerTaskItem";
    [SerializeField]
    public UISprite[] newAchiveArray;

    /// <summary>
    /// 每日任务界面初始化
    /// </summary>
    public override void Init()
    {
        base.Init();
        InitEvent();
    }

    /// <summary>
    /// 每日任务界面加载成功之后的操作
    /// </summary>
    public override void Open(bool bShowOpenAnimation, System.Action kOnOpenSuccess)
    {
        // Outside the activity period only an error is logged; the page still opens.
        if (!DailyQuestData.Activitying)
        {
            Debug.LogError("Out Of New Player Task Time..");
        }
        // The caller's callback is wrapped so a one-time guide dialog can follow it. The flag is
        // set and saved before the dialog is shown, so the dialog appears only once.
        System.Action action = delegate()
        {
            if (kOnOpenSuccess != null)
            {
                kOnOpenSuccess();
            }
            if (!NewGuideSaveData.HasExcuteNewPlayerTaskGuide) 
            {
                GDM.getSaveAbleData<NewGuideSaveData>().m_bExcuteNewPlayerTaskGuide = true;
                GDM.Save(SAVE_DATA_TYPE.NewGuideSaveData);
                DialogPage.Show(DialogState.Yes, "完成新手训练营任务能够获得大量奖励，完成当天所有任务更有额外奖励", "提示", null, "确定", "取消", false);
            }
        };
        base.Open(bShowOpenAnimation, action);
        InitAllGrid();                          //初始化任务
        // A saved day of 0 gives 1 and a day of 5 gives 3, keeping the tab index in range.
        int curDay = Mathf.Clamp(GDM.getSaveAbleData<NewDailyQuestSaveData>().m_newTrainTaskDay, 1, 3);
        if (DailyQuestData.Instance.CanGetNewPlayerTaskNum > 0)//有奖励可领取
        {
            // A result of 0 counts as no day found, and the tab falls back to the current day.
            int lastDay = DailyQuestData.Instance.LastestDayInCanAchieveDaysQueue();
            if (lastDay != 0)
            {
                taskTab = lastDay;
            }
            else
            {
                taskTab = curDay;
            }
        }
        else
        {
            taskTab = curDay;
        }
        SetTabActive();                     //刷新标签页        
        UpdateProgress();                       //刷新进度条
        RefreshCanAchieveTip();                 //显示每日任务是否有可领取奖励
        //打点
        DsTrack.MyCustomEventFlow(DlogSceneName.newerTrainCamp.ToString(), DlogButtonName.open.ToString(), string.Empty);
    }

    /// <summary>
    /// 按钮监听注册
    /// </summary>
    public void  InitEvent(){
        AddUIClickEvent(UIButton_TaskTabOne.gameObject, OnTabChangeClick);//标签一
        AddUIClickEvent(UIButton_TaskTabTwo.gameObject, OnTabChangeClick);//标签二
        AddUIClickEvent(UIButton_TaskTabThree.gameObject, OnTabChangeClick);//标签三
        AddUIClickEvent(UIButton_CloseButton.gameObject, OnCloseBtnClick);//关闭

        //监听进度改变
        EventDispatcher.GameWorld.Regist("UPDATE_NEW_PLAYER_TASK_PRO", UpdateProgress);
        //监听任务顺序
        EventDispatcher.GameWorld.Regist("UPDATE_NEW_PLAYER_TASK_GRID", UpdateGridOrder);

        // Exactly three progress bars are expected, and each sets up its own listeners.
        for (int i = 0; i < 3; ++i )
        {
            mTaskBar[i].InitEvent();
        }
    }

    /// <summary>
    /// 初始化任务列表
    /// </summary>
    private void InitAllGrid()
    {
        // The row prefab is loaded once and cached for later opens.
        if (taskItemObj == null)
        {
            taskItemObj = Resources.Load(taskItemPrefabPath, typeof(GameObject)) as GameObject;
        }

        UIScrollView_ScrollView.ResetPosition();
        InitGridNum(1, UIGrid_Grid1);
        InitGridNum(2, UIGrid_Grid2);
        InitGridNum(3, UIGrid_Grid3);
    }

    private void InitGridNum(int day, UIGrid grid)
    {
        // Day 1 reads level 5, day 2 level 6, and day 3 level 7.
        var taskList = DailyQuestData.Instance.GetDailyTaskConfigByLevel(5 + day - 1);//获取每日任务

        if (taskList == null)
        {
            Debug.LogError("InitGridNum, taskList == null");
            return;
        }
        // A grid that already holds a row for every task is treated as already built.
        if (grid.GetChildList().Count >= Mathf.Min(MAX_NEW_PLAYER_TASK, taskList.Count))
        {
            return;
        }
        // With 8 tasks only 6 rows are built; with 4 tasks, four rows.
        for (int i = 0; i < MAX_NEW_PLAYER_TASK && i < taskList.Count; i++)
        {
            GameObject newItem = NGUITools.AddChild(grid.gameObject, taskItemObj);
            NewPlayerTaskItem taskController = newItem.GetComponent<NewPlayerTaskItem>();
            if (taskController != null)
            {
                taskController.Init(taskList[i]);
            }
        }
        grid.Reposition();
    }

    /// <summary>
    /// 标签页切换监听
    /// </summary>
    /// <param name="go"></param>
    private void OnTabChangeClick(GameObject go)
    {
        // A click from any other object keeps the current tab but still refreshes it.
        if (go == UIButton_TaskTabOne.gameObject)        //任务一
        {
            taskTab = 1;
        }
        else if (go == UIButton_TaskTabTwo.gameObject)   //任务二
        {
            taskTab = 2;
        }
        else if (go == UIButton_TaskTabThree.gameObject) //任务三
        {
            taskTab = 3;
        }
        SetTabActive();
    }

    /// <summary>
    /// 调整 每日/每周 的领取红点状态
    /// </summary>
    public void RefreshCanAchieveTip()
    {
        int count = 0;

        // Days 1 to 3 map to red-dot sprites 0 to 2, and each dot shows only when that day has at
        // least one claimable task.
        for (int i = 1; i <= 3; ++i)
        {
            count = DailyQuestData.Instance.GetDailyTaskCanAchieve(i);
            NGUITools.SetActive(newAchiveArray[i - 1].gameObject, count > 0);
        }	
    }

    private void SetTabActive()
    {
        //标签页改变图片
        NGUITools.SetActive(UISprite_TaskTabOneBg.gameObject, taskTab == 1 ? true : false);
        NGUITools.SetActive(UISprite_TaskTabTwoBg.gameObject, taskTab == 2 ? true : false);
        NGUITools.SetActive(UISprite_TaskTabThreeBg.gameObject, taskTab == 3 ? true : false);
        //任务格子
        NGUITools.SetActive(UIGrid_Grid1.gameObject, taskTab == 1 ? true : false);
        NGUITools.SetActive(UIGrid_Grid2.gameObject, taskTab == 2 ? true : false);
        NGUITools.SetActive(UIGrid_Grid3.gameObject, taskTab == 3 ? true : false);
        //每日任务
        for (int i = 0; i < 3; ++i)
        {
            // Only the selected day's background, grid and bar stay active, and that bar is
            // refreshed at once.
            NGUITools.SetActive(mTaskBar[i].gameObject, i == taskTab - 1);
        }
        mTaskBar[taskTab - 1].UpdateProgressBar();
    }

    #region EventCallBack
    /// <summary>
    /// 关闭按钮的点击
    /// </summary>
    /// <param name="go"></param>
    public void OnCloseBtnClick(GameObject go)
    {
        UIManager.UnPop(this);
    }

    /// <summary>
    /// 刷新进度条
    /// </summary>
    /// <param name="objs"></param>
    /// <returns></returns>
    private object UpdateProgress(params object[] objs)
    {
        RefreshCanAchieveTip();
        //更新里程碑进度
        if (mTaskBar != null && mTaskBar[taskTab - 1] != null)
        {
            mTaskBar[taskTab - 1].UpdateProgressBar();
        }
        return null;
    }

    /// <summary>
    /// 刷新任务列表显示
    /// </summary>
    /// <param name="objs"></param>
    /// <returns></returns>
    private object UpdateGridOrder(params object[] objs)
    {
        RefreshCanAchieveTip();
        // Each grid component is enabled and repositioned after any row's status changes.
        UIGrid_Grid1.enabled = true;
        UIGrid_Grid1.Reposition();

        UIGrid_Grid2.enabled = true;
        UIGrid_Grid2.Reposition();

        UIGrid_Grid3.enabled = true;
        UIGrid_Grid3.Reposition();


        return null;
    }
    #endregion

    /// <summary>
    /// 界面关闭时调用
    /// </summary>
    void OnDestroy()
    {
        // Removes both listeners registered in InitEvent.
        EventDispatcher.GameWorld.UnRegist("UPDATE_NEW_PLAYER_TASK_PRO", UpdateProgress);
        EventDispatcher.GameWorld.UnRegist("UPDATE_NEW_PLAYER_TASK_GRID", UpdateGridOrder);
    }
}
