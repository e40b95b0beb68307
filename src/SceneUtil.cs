/*
 * Tracks unlocked scenes and their per-building levels in SceneUnlockSaveData. A scene unlocks
 * when the scene named by its UnLockValue has every building at level 5 or more. Each level change
 * recomputes a stored total across all owned scenes, and that step also writes the save. Queries
 * return neutral values such as 0, -1 or a default theme for unknown ids.
 */
using UnityEngine;

public class SceneUtil {

    //分数系数
    const float GOLD_TO_SCORE_MULTI = 2f;

    public static bool IsSceneUnLocked(int iSceneId)
    {
        return GDM.getSaveAbleData<SceneUnlockSaveData>().m_OwnSceneInfo.ContainsKey(iSceneId);
    }

    /// <summary>
    /// Unlocks at most one scene per call: the first in list order that isn't owned yet and whose
    /// prerequisite scene is fully built. That scene becomes the selected scene and its id is
    /// returned; if none qualifies, the result is -1.
    /// </summary>
    public static int UpdateUnlockSceneInfo()
    {
        for (int i = 0; i < ConfigData.Instance.SceneConfigList.Count; ++i)
        {
            Cfg_SceneConfig kSceneConfig = ConfigData.Instance.SceneConfigList[i];
            int iMaxLevel = kSceneConfig.UnLockValue;
            // UnLockValue is looked up as another scene's id, and a value of 0 means the scene is
            // never unlocked here.
            if (iMaxLevel != 0 && IsMaxLevel(iMaxLevel))
            {
                if (!GDM.getSaveAbleData<SceneUnlockSaveData>().m_OwnSceneInfo.ContainsKey(kSceneConfig.ID))
                {
                    SceneSaveInfo kInfo = new SceneSaveInfo();
                    int iArrayLength = kSceneConfig.SceneMaxLevel.Length;
					kInfo.LevelInfo = new int[iArrayLength];
					for (int j = 0; j < iArrayLength; ++j)
                    {
                        kInfo.LevelInfo[j] = 0;
                    }
                    GDM.getSaveAbleData<SceneUnlockSaveData>().m_OwnSceneInfo.Add(kSceneConfig.ID, kInfo);
                    GDM.getSaveAbleData<SceneUnlockSaveData>().CurrentSelectedSceneId = kSceneConfig.ID;
                    GDM.Save(SAVE_DATA_TYPE.SceneUnlockSaveData);
                    return kSceneConfig.ID;
                }
            }
        }
        return -1;
    }

    public static void RequestUnLockScene(int iSceneId)
    {
    	// Unlocks without checking any prerequisite and leaves the selected scene as it is; every
    	// building level starts at 0, one slot per SceneMaxLevel entry.
    	Cfg_SceneConfig kSceneConfig = Cfg_SceneConfig.GetSceneConfigById(iSceneId);

        if (!GDM.getSaveAbleData<SceneUnlockSaveData>().m_OwnSceneInfo.ContainsKey(kSceneConfig.ID))
        {
            SceneSaveInfo kInfo = new SceneSaveInfo();
            int iArrayLength = kSceneConfig.SceneMaxLevel.Length;

            kInfo.LevelInfo = new int[iArrayLength];
            for (int j = 0; j < iArrayLength; ++j)
			{
				kInfo.LevelInfo[j] = 0;
			}
            GDM.getSaveAbleData<SceneUnlockSaveData>().m_OwnSceneInfo.Add(kSceneConfig.ID, kInfo);
            GDM.Save(SAVE_DATA_TYPE.SceneUnlockSaveData);
        }
    }

    public static int GetIndex(int iSceneId)
    {
        Cfg_SceneConfig kSceneConfig = null;
        if (ConfigData.Instance.SceneConfigDic.TryGetValue(iSceneId, out kSceneConfig))
        {
            // Returns the scene's position in SceneConfigList, or -1 for an unknown id.
            return ConfigData.Instance.SceneConfigList.IndexOf(kSceneConfig);
        }
        return -1;
    }



    //外部调用
    static public int GetSceneLevel(int iSceneId, int index)
    {
		SceneSaveInfo kInfo = null;
		if (GDM.getSaveAbleData<SceneUnlockSaveData>().m_OwnSceneInfo.TryGetValue(iSceneId, out kInfo))
		{
			// The index is clamped, so with four buildings index 7 reads slot 3 and index -1 reads
			// slot 0. A scene that isn't owned reads 0.
			index = Mathf.Clamp(index, 0, kInfo.LevelInfo.Length - 1);
			return kInfo.LevelInfo[index];
		}
		return 0;
	}

	//外部调用
	static public bool IsMaxLevel(int iSceneId)
	{
        Cfg_SceneConfig kSceneConfig = null;
        ConfigData.Instance.SceneConfigDic.TryGetValue(iSceneId, out kSceneConfig);

        // The threshold is the fixed level 5, not SceneMaxLevel. A scene that isn't owned reads 0
        // in every slot, so it fails unless it has no buildings.
        for (int i = 0; i < kSceneConfig.BuildingNameArray.Count; ++i)
        {
            int iLevel = GetSceneLevel(iSceneId, i);
            if (iLevel < 5)
            {
                return false;
            }
        }
        return true;
    }

    //分数统计 开局额外金币分数倍率
    static public void ScoreMultiplication(int iSceneId, int index)
    {
        // Stores 1 plus the sum of every building level in every owned scene, then saves. For
        // example, owned levels [2,3] and [1] give 7.
        int lens = 1;
        foreach (var keyValuePair in GDM.getSaveAbleData<SceneUnlockSaveData>().m_OwnSceneInfo)
        {
            for (int i = 0; i < keyValuePair.Value.LevelInfo.Length; ++i)
            {
                lens += keyValuePair.Value.LevelInfo[i];
            }
        }

        GDM.getSaveAbleData<SceneUnlockSaveData>().iSceneLevel = lens;
        GDM.Save(SAVE_DATA_TYPE.SceneUnlockSaveData);
    }

    //外部调用
    static public void StepLevelUp(int iSceneId, int index)
    {

        SceneSaveInfo kInfo = null;
        if (GDM.getSaveAbleData<SceneUnlockSaveData>().m_OwnSceneInfo.TryGetValue(iSceneId, out kInfo))
        {
            index = Mathf.Clamp(index, 0, kInfo.LevelInfo.Length - 1);

            int level = kInfo.LevelInfo[index];
            Cfg_SceneConfig SceneConfig = null;
            if (ConfigData.Instance.SceneConfigDic.TryGetValue(iSceneId, out SceneConfig))
            {
                int maxLevel = SceneConfig.SceneMaxLevel[index];
                // Raises one building by a level, capped at that slot's SceneMaxLevel. The change
                // is saved by ScoreMultiplication, which runs even when the scene is not owned.
                level = Mathf.Min(level + 1, maxLevel);
                kInfo.LevelInfo[index] = level;
            }

        }

        ScoreMultiplication(iSceneId, index);
    }
    //外部调用
    static public void MaxLevelUp(int iSceneId, int index)
    {
        SceneSaveInfo kInfo = null;
        if (GDM.getSaveAbleData<SceneUnlockSaveData>().m_OwnSceneInfo.TryGetValue(iSceneId, out kInfo))
        {
            index = Mathf.Clamp(index, 0, kInfo.LevelInfo.Length - 1);

            Cfg_SceneConfig SceneConfig = null;
            if (ConfigData.Instance.SceneConfigDic.TryGetValue(iSceneId, out SceneConfig))
            {
                int maxLevel = SceneConfig.SceneMaxLevel[index];
                // Sets the building straight to its configured maximum level.
                kInfo.LevelInfo[index] = maxLevel;
            }

        }
        ScoreMultiplication(iSceneId, index);
    }

    public static string getThemeBySceneId(int iSceneId)
    {
        Cfg_SceneConfig kSceneConfig = null;
        if (ConfigData.Instance.SceneConfigDic.TryGetValue(iSceneId, out kSceneConfig))
        {
            return kSceneConfig.Theme;
        }
        // An unknown id falls back to the Prague theme.
        return "Prague";
    }

    public static bool CanUpdateBySceneId(int iSceneId)
    {
        Cfg_SceneConfig kSceneConfig = null;
        ConfigData.Instance.SceneConfigDic.TryGetValue(iSceneId, out kSceneConfig);

        // Returns true when any building below level 5 has its next cost covered. Level L indexes
        // CostItemID and CostItemNum, so a building at level 2 needs CostItemNum[2] of item
        // CostItemID[2].
        for (int i = 0; i < kSceneConfig.BuildingNameArray.Count; ++i)
        {
            int iLevel = GetSceneLevel(iSceneId, i);
            if (iLevel < 5)
            {
                Cfg_BuildingConfig BuildingConfig = null;
                ConfigData.Instance.BuildingConfigDic.TryGetValue(kSceneConfig.BuildingIDArray[i], out BuildingConfig);
                if (BuildingConfig != null)
                {
                    int CostItemID = BuildingConfig.CostItemID[iLevel];
                    int CostItemNum = BuildingConfig.CostItemNum[iLevel];
                    if (PlayerItemManager.getItemNumById(CostItemID) >= CostItemNum)
                    {
                        return true;
                    }
                }
                
            }
        }

        return false;
    }

    public static int CalculateGoldToScore(int goldNum)
    {
        // The doubled amount is truncated toward zero, so 15 gold gives a score of 30.
        int iScoreNum = (int)(goldNum * GOLD_TO_SCORE_MULTI);
        return iScoreNum;
    }

    public static int GetOwnSenceNum()
    {
       return GDM.getSaveAbleData<SceneUnlockSaveData>().m_OwnSceneInfo.Count;
    }
}
