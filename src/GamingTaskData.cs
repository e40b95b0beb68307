/*
 * Holds a static list of score tasks built from config and sorted by threshold in ascending order,
 * plus the index of the current task. GetCurrentNeedDis2GetPrize uses both, together with the
 * round score, to give the score still needed for the next reward. InitGamingTaskData must run
 * before that property is read, or the list is null.
 */
using System;
using System.Collections.Generic;
using DataTable;
using System.Linq;
using UnityEngine;

public class GamingTaskData 
{
    public static List<ConfigGamingTask> mGamingTaskDataList;
    public static int m_dCurGamingTaskItemIndex;
    public static void InitGamingTaskData()
    {
        #region 清除上一次数据
        // The list is emptied here, so the check below always passes and the list is rebuilt in
        // full on every call.
        if (mGamingTaskDataList != null && mGamingTaskDataList.Count > 0)
        {
            mGamingTaskDataList.Clear();
        }
        #endregion

        #region 新数据
        if (mGamingTaskDataList == null || mGamingTaskDataList.Count <= 0)
        {
            mGamingTaskDataList = new List<ConfigGamingTask>();

            Cfg_GamingTaskConfig cfg = null;
            for (int i = 0; i < ConfigData.Instance.GamingTaskConfigList.Count; i++)
            {
                cfg = ConfigData.Instance.GamingTaskConfigList[i];
                // Entries whose ConditionValue contains "-" are skipped.
                if (cfg.ConditionValue.Contains("-")==false)
                {
                    ConfigGamingTask gamingTask = new ConfigGamingTask();
                    gamingTask.m_kConfigTask = cfg;
                    gamingTask.m_bFriendTask = false;
                    gamingTask.m_kFriendData = null;
                    mGamingTaskDataList.Add(gamingTask);
                }
            }

            // The comparator subtracts thresholds, so the sort is ascending; for thresholds 300
            // and 1000 it returns −700 and places 300 first.
            mGamingTaskDataList.Sort((x,y) => {
                return x.ConditionValue - y.ConditionValue;});
        }
        #endregion
    }

    /// <summary>
    /// Picks uniformly at random among friends whose topScore is in [min, max); Random.Range with
    /// ints excludes max, so every match can be chosen. Returns null when no friend matches.
    /// </summary>
    private static FriendData getFixedFriendData(List<FriendData> list, int min, int max)
    {
        List<FriendData> tempList = new List<FriendData>();

        for (int i = 0; i < list.Count; i++)
        {
            FriendData fd = list[i];
            if (fd.topScore >=min && fd.topScore<max )
            {
                tempList.Add(fd);
            }
        }

        if (tempList.Count > 0)
        {
            return tempList[UnityEngine.Random.Range(0, tempList.Count)];
        }

        return null;
    }

    public static int CurrentTaskIndex
    { 
        get
        {
            return m_dCurGamingTaskItemIndex;
        }
        set
        {
            m_dCurGamingTaskItemIndex = value;
        }
    }

    public static int GetCurrentNeedDis2GetPrize
    {
        get
        {

            // Any index past the last task gives 0; the last task itself still counts.
            if (CurrentTaskIndex >= mGamingTaskDataList.Count)
            {
                return 0;
            }

            // Example: a threshold of 1000 and a score of 742.6 give 1000 − 742 = 258. The result
            // goes negative once the score passes the threshold.
            return mGamingTaskDataList[CurrentTaskIndex].ConditionValue - Mathf.FloorToInt(GameRoundInfo.Score.Value);

        }
    }
}
