using System.Collections.Generic;

/// <summary>
/// Achievement progress over NewAchievementSaveData. The table chains the achievements of a group
/// (FrontId, BackId); the save holds one entry per group, the current step of its chain. Progress
/// counts toward the current step; a claimed step moves on to the next one, keeping the value
/// reached, until the last step stays Received.
/// </summary>
public class AchievementMgr
{
    private static AchievementMgr s_kInstance;

    public static AchievementMgr Instance
    {
        get
        {
            if (s_kInstance == null)
            {
                s_kInstance = new AchievementMgr();
            }
            return s_kInstance;
        }
    }

    private List<AchvItemSaveData> AchvList
    {
        get { return GDM.getSaveAbleData<NewAchievementSaveData>().mNewAchvList; }
    }

    /// <summary>
    /// Number of finished achievements whose reward is not yet taken.
    /// </summary>
    public int CanGetAchvNum
    {
        get
        {
            int iNum = 0;
            List<AchvItemSaveData> kList = AchvList;
            for (int i = 0; i < kList.Count; i++)
            {
                if (kList[i].achvStatus == (int)AchvStatus.NotReceived)
                {
                    iNum++;
                }
            }
            return iNum;
        }
    }

    /// <summary>
    /// Brings the saved list in line with the table: drops entries whose id the table no longer
    /// has, and starts each group that has no entry at its first step (FrontId 0). Returns true
    /// when the list changed and must be saved.
    /// </summary>
    public bool InitAchvData()
    {
        NewAchievementSaveData kSave = GDM.getSaveAbleData<NewAchievementSaveData>();
        if (kSave.mNewAchvList == null)
        {
            kSave.mNewAchvList = new List<AchvItemSaveData>();
        }
        List<AchvItemSaveData> kList = kSave.mNewAchvList;
        var kConfigDic = ConfigData.Instance.AchvConfigDic;

        int iRemoved = kList.RemoveAll(kItem => !kConfigDic.ContainsKey(kItem.achvId));
        bool bChanged = iRemoved > 0;

        HashSet<int> kGroups = new HashSet<int>();
        for (int i = 0; i < kList.Count; i++)
        {
            kGroups.Add(kConfigDic[kList[i].achvId].GroupId);
        }
        foreach (Cfg_AchievementConfig kConfig in kConfigDic.Values)
        {
            if (kConfig.FrontId == 0 && !kGroups.Contains(kConfig.GroupId))
            {
                AchvItemSaveData kItem = new AchvItemSaveData();
                kItem.achvId = kConfig.AchvID;
                kItem.achvType = kConfig.AchvType;
                kItem.achvStatus = (int)AchvStatus.NotDone;
                kList.Add(kItem);
                kGroups.Add(kConfig.GroupId);
                bChanged = true;
            }
        }
        return bChanged;
    }

    /// <summary>
    /// Counts value toward every unclaimed achievement of the type: added up for an additive one,
    /// the best single value otherwise. A step reaching its AchvValue becomes NotReceived. Saves
    /// when bSave (callers that update several types save once after), then tells the achievement
    /// items of the type to refresh.
    /// </summary>
    public void FinishAchv(ACHV_TYPE eType, int iValue = 1, bool bSave = false)
    {
        List<AchvItemSaveData> kList = AchvList;
        for (int i = 0; i < kList.Count; i++)
        {
            AchvItemSaveData kItem = kList[i];
            Cfg_AchievementConfig kConfig;
            if (kItem.achvType != (int)eType || kItem.achvStatus == (int)AchvStatus.Received
                || !ConfigData.Instance.AchvConfigDic.TryGetValue(kItem.achvId, out kConfig))
            {
                continue;
            }
            if (kConfig.Addive)
            {
                kItem.currentValue += iValue;
            }
            else if (iValue > kItem.currentValue)
            {
                kItem.currentValue = iValue;
            }
            UpdateProgress(kItem, kConfig);
        }

        if (bSave)
        {
            GDM.Save(SAVE_DATA_TYPE.NewAchievementSaveData);
        }
        EventDispatcher.GameWorld.DispatchEvent("UPDATE_ACHIEVEMENT_ITEM", (int)eType);
    }

    /// <summary>
    /// Moves an achievement from one status to another (the claim: NotReceived to Received). A
    /// claimed step with a next step in its chain becomes that step, its progress measured against
    /// the new target. Nothing changes when the entry is not in eFrom.
    /// </summary>
    public void UpdateAchvStatus(int iAchvId, AchvStatus eFrom, AchvStatus eTo)
    {
        List<AchvItemSaveData> kList = AchvList;
        for (int i = 0; i < kList.Count; i++)
        {
            AchvItemSaveData kItem = kList[i];
            if (kItem.achvId != iAchvId || kItem.achvStatus != (int)eFrom)
            {
                continue;
            }
            kItem.achvStatus = (int)eTo;

            Cfg_AchievementConfig kConfig;
            Cfg_AchievementConfig kNext;
            if (eTo == AchvStatus.Received
                && ConfigData.Instance.AchvConfigDic.TryGetValue(iAchvId, out kConfig) && kConfig.BackId != 0
                && ConfigData.Instance.AchvConfigDic.TryGetValue(kConfig.BackId, out kNext))
            {
                kItem.achvId = kNext.AchvID;
                kItem.achvType = kNext.AchvType;
                kItem.achvStatus = (int)AchvStatus.NotDone;
                UpdateProgress(kItem, kNext);
            }
            GDM.Save(SAVE_DATA_TYPE.NewAchievementSaveData);
            return;
        }
    }

    private void UpdateProgress(AchvItemSaveData kItem, Cfg_AchievementConfig kConfig)
    {
        kItem.currentProgress = kConfig.AchvValue > 0 ? System.Math.Min(1f, (float)kItem.currentValue / kConfig.AchvValue) : 1f;
        if (kItem.currentValue >= kConfig.AchvValue && kItem.achvStatus == (int)AchvStatus.NotDone)
        {
            kItem.achvStatus = (int)AchvStatus.NotReceived;
        }
    }
}
