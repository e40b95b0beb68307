/*
 * Drives the free box card in the box hall, switching between a ready state with an open button
 * and an opening state with a countdown. Awake picks the free box config and wires the button.
 * OnShow derives the state from the saved open time, and UpdatePanelByState redraws the widgets
 * and arms the countdown. Clicking open stores a target time in the box save data, shows the prize
 * through the MysteryBoxPage, and records quest and achievement progress. When the countdown ends,
 * its callback switches the panel back to ready.
 */
using UnityEngine;

/// <summary>
/// 免费宝箱面板
/// </summary>
public class FreeBoxPanel : FreeMysteryBoxBaseDetail
{
    // 当前的状态
    private Free_Box_State m_kCurrentState;

    // 开启加速
    [SerializeField]
    private RestTimeBaseManager mRestTimeBase;

    /// <summary>
    /// 获取对应的宝箱配置
    /// </summary>
    private Cfg_BoxConfig m_kFreeConfig;

    /// <summary>
    /// 开始的时候获取宝箱的配置数据
    /// </summary>
    private void Awake()
    {
        // Takes the first config whose BoxType is Free; if none matches, m_kFreeConfig stays null.
        for (int i = 0; i < ConfigData.Instance.BoxConfigList.Count; i++)
        {
            if(ConfigData.Instance.BoxConfigList[i].BoxType == BOX_TYPE.Free)
            {
                m_kFreeConfig = ConfigData.Instance.BoxConfigList[i];
                break;
            }
        }

        Init();

        InitEvent();
    }

    /**************************************************************************/
    /*Params                                                                  */
    /**************************************************************************/
    #region Event
    /// <summary>
    /// 事件初始化
    /// </summary>
    private void InitEvent()
    {
        UIEventListener.Get(UIWidget_OpenButton.gameObject).onClick = OnClickGetPrize;
    }

    /// <summary>
    /// 点击获取我的宝箱
    /// </summary>
    private void OnClickGetPrize(GameObject go)
    {
        // 记录请求宝箱的时间
        GDM.getSaveAbleData<BoxSaveData>().m_uiFreeBoxOpenTime = ServerTime.Instance.CurrentTimeStamp + m_kFreeConfig.OpenNeedTime;
        // The stored value is an absolute target timestamp: current server time plus OpenNeedTime.
        // For example, now 1000 and OpenNeedTime 3600 give 4600, which OnShow and the countdown
        // read back after this save.
        GDM.Save(SAVE_DATA_TYPE.BoxSaveData);

        // 更改状态
        m_kCurrentState = Free_Box_State.Opening;

        // 更新面板
        UpdatePanelByState(m_kCurrentState);

        // 显示宝箱模型界面
        UIManager.Get<MysteryBoxPage>(UIPage.MysteryBoxPage).ShowPrize(m_kFreeConfig.ID, false);

        // 检查免费宝箱消息推送
        LocalPushManager.CheckFreeBoxState();

        // DLOG 点击免费宝箱按钮
        DsTrack.Click(DlogSceneName.boxsys, DlogButtonName.FreeBoxButton);

        // 完成我的任务
        DailyQuestData.Instance.FinishQuest(DAILY_QUEST_TYPE.Addive_Open_FreeBox, 1);

        //完成成就
        AchievementMgr.Instance.FinishAchv(ACHV_TYPE.Addive_Open_FreeBox);
        AchievementMgr.Instance.FinishAchv(ACHV_TYPE.Addive_Open_Box);
        GDM.Save(SAVE_DATA_TYPE.NewAchievementSaveData);
    }
    #endregion

    /**************************************************************************/
    /*Function                                                                */
    /**************************************************************************/
    #region Function

    #region UI状态等相关
    /// <summary>
    /// 当大厅界面被显示
    /// </summary>
    public void OnShow()
    {
        // Zero in the saved open time means no opening is pending; any other value selects
        // Opening.
        if (GDM.getSaveAbleData<BoxSaveData>().m_uiFreeBoxOpenTime == 0)
        {
            m_kCurrentState = Free_Box_State.Ready;
        }
        else
        {
            m_kCurrentState = Free_Box_State.Opening;
        }

        UpdatePanelByState(m_kCurrentState);
    }

    /// <summary>
    /// 更新界面
    /// </summary>
    public void UpdatePanelByState(Free_Box_State state)
    {
        // Only one of the countdown and the open button is visible: the countdown while Opening,
        // the button while Ready.
        NGUITools.SetActive(mRestTimeBase.gameObject, state == Free_Box_State.Opening);
        NGUITools.SetActive(UIWidget_OpenButton.gameObject, state == Free_Box_State.Ready);

        // 当大厅的状态为开启的时候
        UISprite_FreeMysteryBoxBase.spriteName = state == Free_Box_State.Ready ? "UI_box_free_green_bg" : "UI_box_free_bg";
        // Ready uses the green sprite variants and its own title outline color; any other state
        // uses the plain variants.
        UISprite_TopBar.spriteName = state == Free_Box_State.Ready ? "UI_box_free_green_titbg" : "UI_box_free_titbg";
        UILabel_Title.effectColor = state == Free_Box_State.Ready ? Utils.colorHx16toRGB("#4B7D00FF") : Utils.colorHx16toRGB("#006DA6FF");

        if (state == Free_Box_State.Opening)
        {
            // Each call in Opening rearms the countdown with the saved target. When it finishes,
            // the callback sets Ready and reruns this method, which hides the countdown and shows
            // the button.
            mRestTimeBase.SetTargetTime(GDM.getSaveAbleData<BoxSaveData>().m_uiFreeBoxOpenTime,()=> {
                m_kCurrentState = Free_Box_State.Ready;
                UpdatePanelByState(m_kCurrentState);
            });
        }
    }
    #endregion
    #endregion
}
