/*
 * Tracks progress on two sets of quests kept in NewDailyQuestSaveData: the daily quests in
 * CurQuestList, and the three-day training camp. The camp's per-day tasks sit in CurTaskList, and
 * its two extra tasks per level sit in CurMiddleTaskList and CurMaxTaskList. Game code reports
 * events through FinishQuest and FinishLetterQuest. FinishQuest sends them to the training tasks
 * while the camp day counter is 3 or less and to the daily quests after that, then saves and
 * broadcasts UI refresh events. Reading Activitying rolls the day over, which regenerates the
 * daily quests and unlocks the next level of training tasks through UpdateNewPlayerTrainTask. Camp
 * day n maps to task level n + 4, so days 1 to 3 cover levels 5 to 7.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 每日目标数据类
/// </summary>
public class DailyQuestData
{
    public const int DAILY_TOTAL_QUEST_NUM = 3;  // 一共3条普通任务
    public const int DAILY_REFRESH_QUEST_NUM = 3; // 每日可刷新任务次数
    public const int DAILY_REFRESH_PRICE = 10;   // 刷新价格
    public const int NEW_TRAIN_MAX_TASK_NUM = 6; // 每第3日子任务列表最大数量

    /// <summary>
    /// Quest types whose progress is wiped when their locked training task unlocks, instead of
    /// keeping what built up while it was locked; filled by the constructor and read only in
    /// UpdateNewPlayerTrainTask.
    /// </summary>
    List<int> NewPlayerTaskRefreshEveryDay;

    public DailyQuestData()
    {
        //first recharge, win num should be refresh every day
        List<int> tTempList = new List<int>();
        tTempList.Add((int)DAILY_QUEST_TYPE.FIRST_RECHARGE);
        tTempList.Add((int)DAILY_QUEST_TYPE.WIN_TIMES);
        NewPlayerTaskRefreshEveryDay = tTempList;
    }

    private static DailyQuestData _instance = null;
    /// <summary>
    /// Created on first read and then shared by all callers, including the save data's load hook
    /// and the static Activitying property.
    /// </summary>
    public static DailyQuestData Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new DailyQuestData();
            }
            return _instance;
        }
    }


    #region 保存数据属性访问
    /// <summary>
    /// Each accessor below reads the list from the save data on every call. A null list is logged
    /// but still returned, so callers must check for null themselves.
    /// </summary>
    public List<DailyQuestItemSaveData> CurQuestList
    {
        get
        {
            if (GDM.getSaveAbleData<NewDailyQuestSaveData>().m_curQuestList == null)
            {
                Debug.LogError("DailyQuestSaveData m_curQuestList is null.");
            }
            return GDM.getSaveAbleData<NewDailyQuestSaveData>().m_curQuestList;
        }
    }

    public List<TaskItemSaveData> CurTaskList
    {
        get
        {
            if (GDM.getSaveAbleData<NewDailyQuestSaveData>().m_curTaskItemList == null)
            {
                Debug.LogError("NewDailyQuestSaveData> m_curItemList is null.");
            }
            return GDM.getSaveAbleData<NewDailyQuestSaveData>().m_curTaskItemList;
        }
    }

    /// <summary>
    /// 普通任务2
    /// </summary>
    public List<TaskItemSaveData> CurMiddleTaskList
    {
        get
        {
            if (GDM.getSaveAbleData<NewDailyQuestSaveData>().m_curMiddleTask == null)
            {
                Debug.LogError("NewDailyQuestSaveData> m_curThreeTask is null.");
            }
            return GDM.getSaveAbleData<NewDailyQuestSaveData>().m_curMiddleTask;
        }
    }

    /// <summary>
    /// 普通任务1
    /// </summary>
    public List<TaskItemSaveData> CurMaxTaskList
    {
        get
        {
            if (GDM.getSaveAbleData<NewDailyQuestSaveData>().m_curMaxTask == null)
            {
                Debug.LogError("NewDailyQuestSaveData> m_curFiveTask is null.");
            }
            return GDM.getSaveAbleData<NewDailyQuestSaveData>().m_curMaxTask;
        }
    }
    #endregion

    /// <summary>
    /// Collects the training tasks of one task level, ordered by taskOrder 1 to 6, by scanning the
    /// whole list once per order value. A task whose order falls outside 1 to 6 is left out.
    /// Returns null when the training list is missing and an empty list when nothing matches; for
    /// example, level 6 yields the tasks of camp day 2 in order.
    /// </summary>
    public List<TaskItemSaveData> GetDailyTaskConfigByLevel(int level)
    {
        if (DailyQuestData.Instance.CurTaskList == null)
        {
            return null;
        }
        List<TaskItemSaveData> taskList = new List<TaskItemSaveData>();
        for (int i = 1; i <= DailyQuestData.NEW_TRAIN_MAX_TASK_NUM; i++)
        {
            for (int j = 0; j < CurTaskList.Count; j++)
            {
                if (CurTaskList[j].taskLevel == level && CurTaskList[j].taskOrder == i)
                {
                    taskList.Add(CurTaskList[j]);
                }
            }
        }
        return taskList;
    }


    /// <summary>
    /// Level is the camp day (1 to 3). Counts the entries with status 0 (listed as CAN_RECEIVE in
    /// TaskItemSaveData's comment) among that day's tasks, plus that day's middle and max task.
    /// </summary>
    public int GetDailyTaskCanAchieve(int Level)
    {
        int num = 0;
        // Camp day becomes task level 5 + Level - 1, so day 3 reads level 7.
        List<TaskItemSaveData> taskList = DailyQuestData.Instance.GetDailyTaskConfigByLevel(5 + Level - 1);
        if (taskList == null)
        {
            Debug.LogError(" GetDailyTaskCanAchieve taskList == null");
            return num;
        }
        // At most NEW_TRAIN_MAX_TASK_NUM entries of the day's list are counted.
        for (int i = 0, count = taskList.Count; i < count && i < DailyQuestData.NEW_TRAIN_MAX_TASK_NUM; i++)
        {
            if (taskList[i].taskStatus == 0)
            {
                num++;
            }
        }
        // The extra tasks are picked by list position Level - 1, and those lists follow the order
        // in which the configs were read.
        if (CurMiddleTaskList[Level - 1] != null && CurMiddleTaskList[Level - 1].taskStatus == 0)
        {
            num++;

        }
        if (CurMaxTaskList[Level - 1] != null && CurMaxTaskList[Level - 1].taskStatus == 0)
        {
            num++;
        }

        return num;
    }

    /// <summary>
    /// Returns the highest camp day (1 to 3) that still has a countable task, or 0 when none has
    /// one. Days are pushed in ascending order, so the pop yields the last one pushed; with days 1
    /// and 3 pending it returns 3.
    /// </summary>
    public int LastestDayInCanAchieveDaysQueue()
    {
        Stack<int> curStack = new Stack<int>();
        for(int i=1; i<=3; ++i)
        {
            if(GetDailyTaskCanAchieve(i) > 0)
            {
                curStack.Push(i);
            }
        }
        if (curStack.Count > 0)
        {
            return curStack.Pop();
        }
        return 0;
    }

    /// <summary>
    /// 根据ID查Task config
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static Cfg_DailyQuestConfig GetConfigTaskById(int id)
    {
        Cfg_DailyQuestConfig config = null;
        // TryGetValue leaves config null when the id is absent, so callers get null for an unknown
        // id.
        ConfigData.Instance.DailyQuestConfigDic.TryGetValue(id, out config);
        return config;
    }

    /// <summary>
    /// 完成字母收集任务
    /// </summary>
    /// <param name="iLetterIndex">第几组字母, 所有任务当前有效组共享</param>
    /// <param name="iCharIndex">第几个字母, 自己进度保存</param>
    /// <param name="LetterChar">当前字母</param>
    public void FinishLetterQuest(int iLetterIndex, int iCharIndex, char LetterChar)
    {
        if (CurQuestList == null)
        {
            return;
        }
        // Only the first letter-collection daily quest is updated: it takes the group and letter
        // index, the in-game collection UI is refreshed, and the loop stops.
        for (int i = 0; i < CurQuestList.Count; i++)
        {
            DailyQuestItemSaveData tCurData = CurQuestList[i];
            if (tCurData.questType == (int)DAILY_QUEST_TYPE.COLLECT_LETTER_WORD)
            {
                tCurData.currentValue = iLetterIndex;
                tCurData.currentProgress = iCharIndex;
                UIManager.Get<InGameUIMgr>(UIPage.InGameUIMgr).showCollectLetterIngameUI();
                break;
            }
        }

        // Training letter tasks that are still underway take the same indexes. They become
        // claimable once the letter index reaches the last position of the group's string; a group
        // string of length 5 completes at index 4. Each completion saves and announces the task
        // type right away.
        for (int i = 0; CurTaskList != null && i < CurTaskList.Count; i++)
        {
            TaskItemSaveData tCurData = CurTaskList[i];
            if (tCurData.taskType == (int)DAILY_QUEST_TYPE.COLLECT_LETTER_WORD)
            {
                Cfg_DailyQuestConfig config = DailyQuestData.GetConfigTaskById(tCurData.taskId);
                if (tCurData.taskType == (int)DAILY_QUEST_TYPE.COLLECT_LETTER_WORD && tCurData.taskStatus == (int)TASK_STATUS.UNDERWAY)
                {
                    tCurData.currentValue = iLetterIndex;
                    tCurData.currentProgress = iCharIndex;
                    string suffixChars = CollectLetterSaveData.mLetterStrList[tCurData.currentValue];
                    if (suffixChars.Length - 1 == tCurData.currentProgress)
                    {
                        tCurData.taskStatus = (int)TASK_STATUS.CAN_RECEIVE;
                        GDM.Save(SAVE_DATA_TYPE.NewDailyQuestSaveData);

                        EventDispatcher.GameWorld.DispatchEvent("UPDATE_NEW_PLAYER_TASK_ITEM", tCurData.taskType);
                    }
                }
            }
        }
        // Saves and refreshes the daily quest screen even when no quest matched.
        GDM.Save(SAVE_DATA_TYPE.NewDailyQuestSaveData);
        EventDispatcher.GameWorld.DispatchEvent("UPDATE_DAILY_QUEST_SCREEN");
    }

    /// <summary>
    ///     完成Quest条件
    /// </summary>
    /// <param name="type">Quest类型</param>
    /// <param name="value">现在的值(不是 ConditionValueList[]那个导致完成Quest的值)</param>
    public void FinishQuest(DAILY_QUEST_TYPE type, float value, bool autoSave = true)
    {
        // While the camp day counter is 3 or less, reports feed the training tasks; once it passes
        // 3, only daily quests advance. Either handler floors value before use.
        if (GDM.getSaveAbleData<NewDailyQuestSaveData>().m_newTrainTaskDay > 3)
        {
            SetFinishDailyQuest(type, value);
        }
        else
        {
            SetFinishTask(type, value);
        }

        // With autoSave false, the changes stay in memory until something else saves; the two
        // events below fire either way.
        if (autoSave)
        {
            GDM.Save(SAVE_DATA_TYPE.NewDailyQuestSaveData);
        }

        EventDispatcher.GameWorld.DispatchEvent("UPDATE_NEW_PLAYER_TASK_ITEM", (int)type);
        EventDispatcher.GameWorld.DispatchEvent("UPDATE_DAILY_QUEST_SCREEN");
    }

    /// <summary>
    /// Advances every training task of the given type. Claimable and claimed (BLOCK) tasks are
    /// skipped. Locked ones are skipped unless their config is additive, so additive progress keeps
    /// building before the task's day opens. Tasks outside levels 5 to 7 are ignored.
    /// </summary>
    void SetFinishTask(DAILY_QUEST_TYPE type, float value)
    {
        if (DailyQuestData.Instance.CurTaskList == null)
        {
            return;
        }
        for (int i = 0; i < DailyQuestData.Instance.CurTaskList.Count; i++)
        {
            TaskItemSaveData tCurData = DailyQuestData.Instance.CurTaskList[i];
            if (tCurData.taskType == (int)type)
            {
                Cfg_DailyQuestConfig tTaskItemData = DailyQuestData.GetConfigTaskById(tCurData.taskId);
                if (tCurData.taskStatus == (int)TASK_STATUS.CAN_RECEIVE || tCurData.taskStatus == (int)TASK_STATUS.BLOCK)
                {
                    continue;
                }
                if (tCurData.taskStatus == (int)TASK_STATUS.LOCK && !tTaskItemData.Addive)
                {
                    continue;
                }
                if (tCurData.taskLevel < 5 || tCurData.taskLevel > 7)
                {
                    continue;
                }
                int fValue = Mathf.FloorToInt(value);
                float old = tCurData.currentProgress;
                if (tTaskItemData.Addive)
                {
                    // Additive: adds the floored value as a share of ConditionValue, capped at 1.
                    // With ConditionValue 5, progress 0.6 and value 2.7, fValue is 2, giving 0.6 +
                    // 0.4 = 1.0.
                    tCurData.currentProgress = Mathf.Clamp01(tCurData.currentProgress + (float)fValue / (float)int.Parse(tTaskItemData.ConditionValue));
                    tCurData.currentValue += fValue;
                }
                else
                {
                    // Non-additive: keeps the best single reading, so a value of 3 against 5 sets
                    // progress to at least 0.6 but never lowers earlier progress.
                    tCurData.currentProgress = Mathf.Max(tCurData.currentProgress, (float)fValue / (float)int.Parse(tTaskItemData.ConditionValue));
                    tCurData.currentValue = Mathf.Max(tCurData.currentValue, fValue);
                }
                // Only underway tasks become claimable here. A locked additive task that reaches 1
                // stays locked until UpdateNewPlayerTrainTask unlocks it and sees the full
                // progress.
                if (tCurData.currentProgress >= 1 && tCurData.taskStatus == (int)TASK_STATUS.UNDERWAY)
                {
                    tCurData.taskStatus = (int)TASK_STATUS.CAN_RECEIVE;

                    // The tracking event is sent only on the first crossing of 1.
                    if (old < 1)
                    {
                        DsTrack.MyCustomEventFlow(DlogSceneName.newerTrainCamp.ToString(), DlogButtonName.finishTask.ToString(), tCurData.taskId.ToString(), string.Empty);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 设置普通任务
    /// </summary>
    /// <param name="day">第几天</param>
    /// <param name="isMiddleTask">true：中间任务 false：最大任务</param>
    public void SetFinishTaskNumSum(int day, bool isMiddleTask)
    {
        // Adds one step to the middle or max task at list position day, using the same additive
        // and non-additive rules as SetFinishTask; with ConditionValue 6, an additive task gains
        // 1/6 per call. Reached from UpdateNewPlayerTrainTask only when a refresh passes a day
        // index.
        TaskItemSaveData taskSaveData = isMiddleTask ? CurMiddleTaskList[day] : CurMaxTaskList[day];
        Cfg_DailyQuestConfig config = DailyQuestData.GetConfigTaskById(taskSaveData.taskId);
        float fValue = 1;
        // Progress is truncated to an int, so old is 0 for any value below 1, and the tracking
        // event fires only on the first completion.
        int old = (int)taskSaveData.currentProgress;
        if (config.Addive)
        {
            taskSaveData.currentProgress = Mathf.Clamp01(taskSaveData.currentProgress + (float)fValue / (float)int.Parse(config.ConditionValue));
            taskSaveData.currentValue += (int)fValue;
        }
        else
        {
            taskSaveData.currentProgress = Mathf.Max(taskSaveData.currentProgress, (float)fValue / (float)int.Parse(config.ConditionValue));
            taskSaveData.currentValue = (int)Mathf.Max(taskSaveData.currentValue, fValue);
        }
        if (taskSaveData.currentProgress >= 1 && taskSaveData.taskStatus == (int)TASK_STATUS.UNDERWAY)
        {
            taskSaveData.taskStatus = (int)TASK_STATUS.CAN_RECEIVE;
            if (old < 1)
            {
                DsTrack.MyCustomEventFlow(DlogSceneName.NewPlayerTrainSys.ToString(), DlogButtonName.finshTask.ToString(), taskSaveData.taskId.ToString(), string.Empty);
            }
        }
    }

    /// <summary>
    ///     设置日常任务成就点
    /// </summary>
    void SetFinishDailyQuest(DAILY_QUEST_TYPE type, float value)
    {
        if (CurQuestList == null)
        {
            return;
        }
        // Every daily quest of the type advances, with no status or prize check, using the same
        // additive or best-value rule as the training tasks.
        for (int i = 0; i < CurQuestList.Count; i++)
        {
            DailyQuestItemSaveData tCurData = CurQuestList[i];
            if (tCurData.questType == (int)type)
            {
                Cfg_DailyQuestConfig tQuestItemData = DailyQuestData.GetConfigTaskById(tCurData.questId);
                int fValue = Mathf.FloorToInt(value);
                float old = tCurData.currentProgress;
                if (tQuestItemData.Addive)
                {
                    tCurData.currentProgress = Mathf.Clamp01(tCurData.currentProgress + (float)fValue / (float)int.Parse(tQuestItemData.ConditionValue));
                    tCurData.currentValue += fValue;
                }
                else
                {
                    tCurData.currentProgress = Mathf.Max(tCurData.currentProgress, (float)fValue / (float)int.Parse(tQuestItemData.ConditionValue));
                    tCurData.currentValue = Mathf.Max(tCurData.currentValue, fValue);
                }

                // Crossing 1 for the first time broadcasts the task name with & replaced by
                // ConditionValue, then logs a tracking event; later reports past 1 send nothing.
                if (old < 1 && tCurData.currentProgress >= 1)
                {
                    // 任务达成
                    EventDispatcher.GameWorld.DispatchEvent("FINISH_DAILY_TASK", tQuestItemData.TaskName.Replace("&", tQuestItemData.ConditionValue.ToString()));
                    DsTrack.MyCustomEventFlow(DlogSceneName.taskSys.ToString(), DlogButtonName.finshTask.ToString(), tCurData.questId.ToString(), string.Empty);
                }
            }
        }
    }

    /// <summary>
    ///     领取奖励
    /// </summary>
    public bool GetQuestPrize(int questId)
    {
        // Finds the quest by id; an id not in the list returns false without changing anything.
        for (int i = 0; i < CurQuestList.Count; i++)
        {
            DailyQuestItemSaveData tCurData = CurQuestList[i];

            if (tCurData.questId == questId)
            {
                bool tNotDone;
                // Letter quests count as done when currentProgress equals the last index of the
                // group string chosen by currentValue; other quests need progress of at least 1.
                if (tCurData.questType == (int)DAILY_QUEST_TYPE.COLLECT_LETTER_WORD)
                {
                    CollectLetterSaveData.LoadData();
                    tNotDone = CollectLetterSaveData.mLetterStrList[tCurData.currentValue].Length - 1 != (int)tCurData.currentProgress;
                }
                else
                {
                    tNotDone = tCurData.currentProgress < 1;
                }
                if (tNotDone || tCurData.hasGotPrize)
                {
                    Debug.LogError("该奖励已经领取过了或者条件尚未达成，无法领取奖励");
                    return false;
                }

                // The claimed flag is set before the items are granted, then both the quest save
                // and the game save are written.
                tCurData.hasGotPrize = true;
                Cfg_DailyQuestConfig cfgQuestData = DailyQuestData.GetConfigTaskById(questId);

                PlayerItemManager.AddItemsByRewardIdAndNum(cfgQuestData.TaskItemId,
                    cfgQuestData.TaskItemNum, FlowReason.FinishTask, true, false,null
                    ,"物品获得","确定",false);

                GDM.Save(SAVE_DATA_TYPE.NewDailyQuestSaveData);
                GDM.Save(SAVE_DATA_TYPE.GameData);
                return true;
            }
        }
        return false;
    }

    /// <summary>
    ///     可领取奖励数量
    /// </summary>
    /// <value>The CA n_ GE t_ prize quest number.</value>
    public int CanGetPrizeQuestNum
    {
        get
        {
            int num = 0;

            // Counts unclaimed daily quests that are done, judging letter quests by their group
            // string as GetQuestPrize does; the letter data is reloaded for each letter quest met.
            for (int i = 0; i < CurQuestList.Count; i++)
            {
                DailyQuestItemSaveData tCurData = CurQuestList[i];
                if (tCurData.questType != (int)DAILY_QUEST_TYPE.COLLECT_LETTER_WORD && !tCurData.hasGotPrize && tCurData.currentProgress >= 1)
                {
                    num++;
                }
                if (tCurData.questType == (int)DAILY_QUEST_TYPE.COLLECT_LETTER_WORD)
                {
                    CollectLetterSaveData.LoadData();
                    string suffixChars = CollectLetterSaveData.mLetterStrList[tCurData.currentValue];
                    if (suffixChars.Length - 1 == (int)tCurData.currentProgress && !tCurData.hasGotPrize)
                    {
                        num++;
                    }
                }
            }
            return num;
        }
    }

    public int NotCompleteQuestNum
    {
        get
        {
            int num = 0;

            // Counts unclaimed quests still short of 1. A letter quest counts whenever its prize
            // is unclaimed, even after all its letters are collected.
            for (int i = 0; i < CurQuestList.Count; i++)
            {
                DailyQuestItemSaveData tCurData = CurQuestList[i];
                if (tCurData.questType != (int)DAILY_QUEST_TYPE.COLLECT_LETTER_WORD && !tCurData.hasGotPrize && tCurData.currentProgress < 1)
                {
                    num++;
                }
                else if (tCurData.questType == (int)DAILY_QUEST_TYPE.COLLECT_LETTER_WORD && !tCurData.hasGotPrize)
                {
                    num++;
                }
            }
            return num;
        }
    }


    /// <summary>
    ///     可领取新手训练任务
    /// </summary>
    public int CanGetNewPlayerTaskNum
    {
        get
        {
            int num = 0;
            // Counts claimable entries across the three training lists; when the main list is null
            // the result is 0 and the other two are not read.
            if (CurTaskList != null)
            {
                for (int i = 0; i < CurTaskList.Count; i++)
                {
                    if (CurTaskList[i].taskStatus == (int)TASK_STATUS.CAN_RECEIVE)
                    {
                        num++;
                    }
                }
                for (int i = 0; i < CurMiddleTaskList.Count; i++)
                {
                    num += CurMiddleTaskList[i].taskStatus != (int)TASK_STATUS.CAN_RECEIVE ? 0 : 1;
                }
                for (int i = 0; i < CurMaxTaskList.Count; i++)
                {
                    num += CurMaxTaskList[i].taskStatus != (int)TASK_STATUS.CAN_RECEIVE ? 0 : 1;
                }
            }
            return num;
        }
    }


    /// <summary>
    ///  按给定等级生成任务
    /// </summary>
    /// <param name="MinLevel">最小等级</param>
    /// <param name="MaxLevel">最大等级(包含在结果中)</param>
    List<DailyQuestItemSaveData> GenerateDailyQuestItemDataByLevel(int MinLevel, int MaxLevel)
    {
        /// 每个任务等级区间对应的权重生成.
        int[] tWeightCacheArray = new int[MaxLevel - MinLevel + 1 + 1];
        // Rolls one integer in [0, 10000) per level and stores it at the level number itself as
        // index, so all configs of a level compare against the same roll.
        for (int weightCache = MinLevel; weightCache <= MaxLevel; ++weightCache)
        {
            tWeightCacheArray[weightCache] = UnityEngine.Random.Range(0, 10000); // 10000是因为任务权重的规则 [0, 10000]
        }

        if (MinLevel <= 0 || MaxLevel <= 0 || MinLevel > MaxLevel)
        {
            Debug.LogError("GenerateDailyQuestItemDataByLevel : wrong level." + MinLevel + "  " + MaxLevel);
            return null;
        }

        List<DailyQuestItemSaveData> tTempList = new List<DailyQuestItemSaveData>();

        // A non-letter config at level j joins when the level's roll lies inside its inclusive
        // GetWeight range. With ranges 0–4999 and 5000–9999 at one level, a roll of 6200 picks the
        // second. Ranges that overlap or leave gaps can give more or fewer than one quest per
        // level.
        for (int i = 0; i < ConfigData.Instance.DailyQuestConfigList.Count; i++)
        {
            Cfg_DailyQuestConfig tConfigCur = ConfigData.Instance.DailyQuestConfigList[i];

            for (int j = MinLevel; j <= MaxLevel; ++j)
            {
                DailyQuestItemSaveData tDailyData = new DailyQuestItemSaveData();
                if (tConfigCur.level == j && tConfigCur.ConditionType != (int)DAILY_QUEST_TYPE.COLLECT_LETTER_WORD)
                {
                    Vector2 weight = new Vector2(tConfigCur.GetWeight[0], tConfigCur.GetWeight[1]);
                    if (weight[0] <= tWeightCacheArray[j] && tWeightCacheArray[j] <= weight[1])
                    {
                        tDailyData.questType = tConfigCur.ConditionType;
                        tDailyData.questId = tConfigCur.TaskID;
                        tDailyData.hasGotPrize = false;
                        tDailyData.currentProgress = 0f;
                        tDailyData.currentValue = 0;
                        tDailyData.currentLevel = j;
                        tTempList.Add(tDailyData);
                    }
                }
            }

            //字母任务，第四个任务。到这里说明了有收集字母这个任务，那么他的level必定是4，只需要判断任务类型即可。
            if (tConfigCur.ConditionType == (int)DAILY_QUEST_TYPE.COLLECT_LETTER_WORD && tConfigCur.level == 4)
            {
                // Level-4 letter configs join without a roll, starting at progress -1 and taking
                // the save's current letter group index.
                DailyQuestItemSaveData tDailyData = new DailyQuestItemSaveData();
                tDailyData.questType = tConfigCur.ConditionType;
                tDailyData.questId = tConfigCur.TaskID;
                tDailyData.hasGotPrize = false;
                tDailyData.currentProgress = -1f;
                tDailyData.currentValue = GDM.getSaveAbleData<NewDailyQuestSaveData>().m_letterIndex;
                tDailyData.currentLevel = tConfigCur.level;
                tTempList.Add(tDailyData);
            }
        }

        // 对结果做个检查.
        if (tTempList == null || tTempList.Count != 4)
        {
            // Four quests are expected (levels 1 to 3 plus the letter quest). Another count is
            // only logged, and the list is returned as is.
            Debug.LogError("GenerateDailyQuestItemDataByLevel : generate wrong." + (tTempList != null ? tTempList.Count.ToString() : "tmpList == null"));
        }

        return tTempList;
    }

    //生成18个任务
    public void GenerateNewPlayerTrainTask()
    {
        List<TaskItemSaveData> tTempList = new List<TaskItemSaveData>();
        // Camp day maps to task level day + 4, so only days 1 to 3 pass; on any other day nothing
        // is generated and the old list stays.
        int tCurTaskDay = GDM.getSaveAbleData<NewDailyQuestSaveData>().m_newTrainTaskDay + 5 - 1;
        if (tCurTaskDay < 5 || tCurTaskDay > 7)
        {
            Debug.LogError(" GenerateNewPlayerTrainTask() : taskDayr error." + tCurTaskDay);
            return;
        }
        // Builds one entry per config at levels 5 to 7 with order 1 to 6, in config list order.
        // Levels up to today's start underway and later ones locked; on day 1, level 5 is underway
        // and levels 6 and 7 are locked.
        for (int i = 0; i < ConfigData.Instance.DailyQuestConfigList.Count; i++)
        {
            for (int j = 5; j <= 7; j++)
            {
                Cfg_DailyQuestConfig tConfigCur = ConfigData.Instance.DailyQuestConfigList[i];
                for (int k = 1; k <= NEW_TRAIN_MAX_TASK_NUM; k++)
                {
                    if (tConfigCur.level == j && tConfigCur.TaskOrder == k)
                    {
                        TaskItemSaveData tTaskData = new TaskItemSaveData();
                        tTaskData.taskId = tConfigCur.TaskID;
                        tTaskData.taskLevel = j;
                        tTaskData.taskOrder = k;
                        tTaskData.taskType = tConfigCur.ConditionType;
                        tTaskData.currentProgress = 0f;
                        tTaskData.currentValue = 0;
                        tTaskData.taskStatus = j <= tCurTaskDay ? (int)TASK_STATUS.UNDERWAY : (int)TASK_STATUS.LOCK;
                        tTempList.Add(tTaskData);
                    }
                }
            }
        }

        // 对结果做个检查.
        if (tTempList == null || tTempList.Count != (7 - 5 + 1) * NEW_TRAIN_MAX_TASK_NUM)
        {
            // Expects 3 levels × 6 orders = 18 tasks; a different count is logged, but the list is
            // still stored.
            Debug.LogError("GenerateOneDayNewPlayerTrainTask." + (tTempList != null ? tTempList.Count.ToString() : "tmpList == null"));
        }

        // Replaces the whole list, so earlier training progress is dropped.
        GDM.getSaveAbleData<NewDailyQuestSaveData>().m_curTaskItemList = tTempList;
    }

    /// <summary>
    /// Rebuilds the middle and max lists from scratch. Configs at levels 5 to 7 with TaskOrder 7 go
    /// to the middle list and those with order 8 to the max list, all underway from the start, in
    /// config list order. The two accessors read the new lists back from the save, so the adds land
    /// in them.
    /// </summary>
    public void GenerateNewPlayerTrainTaskNum()
    {
        //普通任务
        GDM.getSaveAbleData<NewDailyQuestSaveData>().m_curMiddleTask = new List<TaskItemSaveData>();
        GDM.getSaveAbleData<NewDailyQuestSaveData>().m_curMaxTask = new List<TaskItemSaveData>();
        for (int i = 0; i < ConfigData.Instance.DailyQuestConfigList.Count; i++)
        {
            Cfg_DailyQuestConfig tConfigCur = ConfigData.Instance.DailyQuestConfigList[i];
            for (int j = 7; j <= 8; j++)
            {
                for (int k = 5; k < 8; k++)
                {
                    if (tConfigCur.level == k && tConfigCur.TaskOrder == j)
                    {
                        TaskItemSaveData tTaskData = new TaskItemSaveData();
                        tTaskData.taskId = tConfigCur.TaskID;
                        tTaskData.taskLevel = k;
                        tTaskData.taskOrder = j;
                        tTaskData.taskStatus = (int)TASK_STATUS.UNDERWAY;
                        tTaskData.taskType = tConfigCur.ConditionType;
                        tTaskData.currentProgress = 0f;
                        tTaskData.currentValue = 0;
                        if (tConfigCur.TaskOrder == 7)
                        {
                            CurMiddleTaskList.Add(tTaskData);
                        }
                        else
                        {
                            CurMaxTaskList.Add(tTaskData);
                        }
                    }
                }
            }
        }
    }

    public static bool Activitying
    {
        get
        {
            // Reading this has side effects: once server time passes the midnight after the last
            // fetch, the camp day advances, the day's quests and word renew (their end was that
            // midnight, which the refreshes below move on) and tasks refresh. A fetch at 10:00
            // expires at 00:00 the next day. A gap of several days still advances only one day,
            // since the refresh resets the timestamp.
            DateTime lastDate = Utils.GetDateTimeByTimeStamp(GDM.getSaveAbleData<NewDailyQuestSaveData>().m_uiGetQuestTimeStamp);
            DateTime menuSceneExpireDay = lastDate.AddDays(1).Date;
            if (ServerTime.Instance.CurrentDateTime > menuSceneExpireDay)
            {
                GDM.getSaveAbleData<NewDailyQuestSaveData>().m_newTrainTaskDay++;

                // RefreshQuest runs on every rollover, while RefreshNewPlayerTrain unlocks tasks
                // only while the counter is at most the third day.
                Instance.RefreshQuest();
                Instance.RefreshNewPlayerTrain(false);
                GDM.Save(SAVE_DATA_TYPE.NewDailyQuestSaveData);
            }
            // True only while the day counter, read after any rollover above, lies between
            // TASK_FIRST_DAY and TASK_THIRD_DAY.
            if (GDM.getSaveAbleData<NewDailyQuestSaveData>().m_newTrainTaskDay >= (int)TASK_DAY.TASK_FIRST_DAY && GDM.getSaveAbleData<NewDailyQuestSaveData>().m_newTrainTaskDay <= (int)TASK_DAY.TASK_THIRD_DAY)
            {
                return true;
            }
            return false;
        }
    }

    public void RefreshQuest()
    {
        // Resets the timestamp from which Activitying measures the next rollover.
        GDM.getSaveAbleData<NewDailyQuestSaveData>().m_uiGetQuestTimeStamp = ServerTime.Instance.CurrentTimeStamp;
        Cfg_DailyQuestConfig configLetter;
        ConfigData.Instance.DailyQuestConfigDic.TryGetValue(13002, out configLetter);
        // The number of comma-separated entries in the ConditionValue of config 13002 is the group
        // count at which the letter index wraps.
        int iLetterArrLength = configLetter.ConditionValue.Split(',').Length;
        // Generation runs before the index advances, so the new letter quest keeps the current
        // group and the next refresh uses the following one. With 3 groups and index 2, the quest
        // takes group 2 and the index wraps to 0.
        GDM.getSaveAbleData<NewDailyQuestSaveData>().m_curQuestList = GenerateDailyQuestItemDataByLevel(1, 3);

        GDM.getSaveAbleData<NewDailyQuestSaveData>().m_letterIndex = (GDM.getSaveAbleData<NewDailyQuestSaveData>().m_letterIndex + 1) % iLetterArrLength;

        CollectLetterSaveData.bGenerateNextLetterOnRoad = true;
        GDM.Save(SAVE_DATA_TYPE.NewDailyQuestSaveData);
    }

    public void RefreshNewPlayerTrain(bool isFirstTime)
    {
        // The timestamp is reset even past the third day, where nothing else changes and nothing
        // is saved here.
        GDM.getSaveAbleData<NewDailyQuestSaveData>().m_uiGetQuestTimeStamp = ServerTime.Instance.CurrentTimeStamp;

        if (GDM.getSaveAbleData<NewDailyQuestSaveData>().m_newTrainTaskDay <= (int)TASK_DAY.TASK_THIRD_DAY)
        {
            // The first time, both training lists are generated; later calls unlock the tasks
            // whose level has been reached.
            if (isFirstTime)
            {
                GenerateNewPlayerTrainTask();
                GenerateNewPlayerTrainTaskNum();
            }
            else
            {
                // Passing null leaves param null, so unlocking from here never adds a step to the
                // middle or max tasks.
                UpdateNewPlayerTrainTask((int)UPDATE_DAILY_QUEST_TYPE.REFRESH_DATA, null);
            }
            GDM.Save(SAVE_DATA_TYPE.NewDailyQuestSaveData);
        }

    }

    /// <summary>
    /// 更新新手任务状态
    /// </summary>
    /// <param name="UpdateType">更新方式：刷新时间，领取任务</param>
    /// <param name="param">[0]：任务ID [1]：天数</param>
    public void UpdateNewPlayerTrainTask(int UpdateType, params object[] param)
    {
        int taskId = 0;
        if (CurTaskList == null)
        {
            return;
        }
        // Same day-to-level mapping as generation; outside levels 5 to 7 nothing changes and
        // nothing is saved.
        int tCurTaskDay = GDM.getSaveAbleData<NewDailyQuestSaveData>().m_newTrainTaskDay + 5 - 1;
        if (tCurTaskDay < 5 || tCurTaskDay > 7)
        {
            Debug.LogError(" UpdateNewPlayerTrainTask() : taskDayr error." + tCurTaskDay);
            return;
        }

        // For a reward update, param[0] must be the task id, boxed as an int.
        if (UpdateType == (int)UPDATE_DAILY_QUEST_TYPE.TASK_REWARD && param != null && param.Length >= 1)
        {
            taskId = (int)param[0];
        }

        for (int i = 0; i < CurTaskList.Count; i++)
        {
            if (UpdateType == (int)UPDATE_DAILY_QUEST_TYPE.REFRESH_DATA)
            {
                // A refresh unlocks each locked task whose level has been reached; on day 2 that
                // means the level-6 tasks.
                if (CurTaskList[i].taskStatus == (int)TASK_STATUS.LOCK && CurTaskList[i].taskLevel <= tCurTaskDay)
                {
                    // tCurData is the same object as CurTaskList[i], so the status set next and
                    // the edits below change the saved entry.
                    TaskItemSaveData tCurData = CurTaskList[i];
                    CurTaskList[i].taskStatus = (int)TASK_STATUS.UNDERWAY;
                    Cfg_DailyQuestConfig config = DailyQuestData.GetConfigTaskById(tCurData.taskId);
                    // First-recharge and win-count tasks start over on unlock. Other tasks keep
                    // progress gathered while locked; one already at 1 becomes claimable at once
                    // and, when param carries a day index, adds a step to that day's middle and
                    // max tasks.
                    if (NewPlayerTaskRefreshEveryDay.Contains(tCurData.taskType))
                    {
                        tCurData.currentProgress = 0;
                        tCurData.currentValue = 0;
                    }
                    else if (tCurData.currentProgress >= 1)
                    {
                        tCurData.taskStatus = (int)TASK_STATUS.CAN_RECEIVE;
                        if (param != null && param.Length >= 2)
                        {
                            SetFinishTaskNumSum((int)param[1], true);
                            SetFinishTaskNumSum((int)param[1], false);
                        }
                    }
                }
            }
            else if (UpdateType == (int)UPDATE_DAILY_QUEST_TYPE.TASK_REWARD && CurTaskList[i].taskId == taskId)
            {
                // A reward update marks the matching task as BLOCK (listed as claimed in
                // TaskItemSaveData's comment), which SetFinishTask then skips.
                CurTaskList[i].taskStatus = (int)TASK_STATUS.BLOCK;
            }
        }
        GDM.Save(SAVE_DATA_TYPE.NewDailyQuestSaveData);
    }

}
