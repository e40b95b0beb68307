/// <summary>
/// Unlocked scenes with their building levels, the scene shown on the main page, and the score
/// multiplier that the building levels give (1 plus the sum of all levels, see
/// SceneUtil.ScoreMultiplication).
/// </summary>
[System.Serializable]
public class SceneUnlockSaveData : SaveAble
{
    public int CurrentSelectedSceneId;

    public int iSceneLevel = 1;

    public SerializableDictionary<int, SceneSaveInfo> m_OwnSceneInfo = new SerializableDictionary<int, SceneSaveInfo>();

    /// <summary>
    /// 分数倍率
    /// </summary>
    public static int SceneLevel
    {
        get
        {
            return GDM.getSaveAbleData<SceneUnlockSaveData>().iSceneLevel;
        }
    }

    /// <summary>
    /// A new save owns every scene whose UnLockValue is 0, all buildings at level 0, and shows the
    /// first of them.
    /// </summary>
    public override void OnCreate()
    {
        base.OnCreate();
        for (int i = 0; i < ConfigData.Instance.SceneConfigList.Count; i++)
        {
            Cfg_SceneConfig kSceneConfig = ConfigData.Instance.SceneConfigList[i];
            if (kSceneConfig.UnLockValue == 0)
            {
                SceneSaveInfo kInfo = new SceneSaveInfo();
                kInfo.LevelInfo = new int[kSceneConfig.SceneMaxLevel.Length];
                m_OwnSceneInfo.Add(kSceneConfig.ID, kInfo);
                if (CurrentSelectedSceneId == 0)
                {
                    CurrentSelectedSceneId = kSceneConfig.ID;
                }
            }
        }
    }
}
