using System.Collections.Generic;

/// <summary>
/// 日常每日目标的信息
/// </summary>
public class NewDailyQuestSaveData : SaveAble
{
    /// <summary>
    /// 获取任务的时间戳。ms
    /// </summary>
    public long m_uiGetQuestTimeStamp = 0;
    /// <summary>
    /// 当前刷新次数
    /// </summary>
    public int m_uiCurrentRefreshNum = 0;
    /// <summary>
    /// 字母组
    /// </summary>
    public int m_letterIndex = 0;
    /// <summary>
    /// 当前任务信息
    /// </summary> 
    public List<DailyQuestItemSaveData> m_curQuestList = null;

    /// <summary>
    /// 训练营任务(任务大团，5 - 7级)
    /// </summary>
    public List<TaskItemSaveData> m_curTaskItemList = null;
    /// <summary>
    /// 训练营任务(中间)1，(任务中团，5 - 7级)
    /// </summary>
    public List<TaskItemSaveData> m_curMiddleTask = null;
    /// <summary>
    /// 训练营任务(最大)1，(任务小团，5 - 7级)
    /// </summary>
    public List<TaskItemSaveData> m_curMaxTask = null;

    /// <summary>
    /// 第x日刷新次数
    /// </summary>
    public int m_newTrainTaskDay = (int)TASK_DAY.TASK_FIRST_DAY;

    public override void OnLoadFinish()
    {
        base.OnLoadFinish();
        // 0 means the day was never set, so it starts at the first day. This runs before
        // generation, which reads the day.
        if (m_newTrainTaskDay == 0)
        {
            m_newTrainTaskDay = (int)TASK_DAY.TASK_FIRST_DAY;
            GDM.Save(SAVE_DATA_TYPE.NewDailyQuestSaveData);
        }
        if (m_curQuestList == null || m_curQuestList.Count <= 0)
        {
            DailyQuestData.Instance.RefreshQuest();
        }
        // Any empty camp list regenerates all three lists, discarding progress in the others.
        if (m_curTaskItemList == null || m_curTaskItemList.Count <= 0 || m_curMiddleTask == null || m_curMiddleTask.Count <= 0 || m_curMaxTask == null || m_curMaxTask.Count <= 0)
        {
            DailyQuestData.Instance.RefreshNewPlayerTrain(true);
        }

    }
}
/// <summary>
/// 存储新手训练单条任务
/// </summary>
public class TaskItemSaveData
{
    // 构造函数，定义taskstatus为锁定
    public TaskItemSaveData()
    {
        // New tasks start locked until generation sets their status.
        taskStatus = (int)TASK_STATUS.LOCK;
    }
    public int taskId;
    public int taskType;
    public float currentProgress;
    public int currentValue;
    /// <summary>
    /// Levels 5 to 7 are camp days 1 to 3. Orders 1 to 6 are regular tasks, 7 middle and 8 max.
    /// </summary>
    public int taskLevel;
    public int taskOrder;
    /* 任务状态 TASK_STATUS：
     * CAN_RECEIVE = 0,//可领取
     * UNDERWAY = 1,//进行中
     * BLOCK = 2,//已领取
     * LOCK = 3,//锁定状态
     * */
    public int taskStatus;
}

/// <summary>
/// 存储日常任务单条任务
/// </summary>
public class DailyQuestItemSaveData
{
    public int questId;
    public int questType;
    public bool hasGotPrize;
    /// <summary>
    /// For the letter quest this holds a letter position, -1 before any. Otherwise it is the
    /// completed fraction, 1 or more once done.
    /// </summary>
    public float currentProgress;
    public int currentValue;
    public int currentLevel;
}
