/*
 * Holds the achievement save list. After loading, InitAchvData is run, and the data is saved again
 * at once when that call returns true.
 */
using UnityEngine;
using System.Collections.Generic;
using DataTable;
using GameResource;
using Cross;
using Stage;

public class NewAchievementSaveData : SaveAble
{
    public List<AchvItemSaveData> mNewAchvList = new List<AchvItemSaveData>();

    public override void OnLoadFinish()
    {
        base.OnLoadFinish();

        // 读取玩家数据

        bool bIsSaveDataSampleExistExceptFile = AchievementMgr.Instance.InitAchvData();

        // Saves straight away so the result of InitAchvData is written to storage.
        if (bIsSaveDataSampleExistExceptFile)
        {
            GDM.Save(SAVE_DATA_TYPE.NewAchievementSaveData);
        }
    }
}
