using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Achievement progress as the boxes and the achievement list drive it, on the shipped table
    /// (group 2: open 5 boxes, then 30).
    /// </summary>
    public class AchievementMgrTests
    {
        static AchvItemSaveData Entry(int groupFirstId, int groupNextId)
        {
            return GDM.getSaveAbleData<NewAchievementSaveData>().mNewAchvList.Find(a => a.achvId == groupFirstId || a.achvId == groupNextId);
        }

        [Fact]
        public void OpenedBoxesFinishTheStepAndTheClaimMovesToTheNextStep()
        {
            File.Delete(Path.Combine(Application.persistentDataPath, SAVE_DATA_TYPE.NewAchievementSaveData + ".xml"));
            ((System.Collections.IDictionary)typeof(GDM).GetField("m_kSaveDataDic", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null)).Clear();

            // Loading the save starts each group at its first step.
            AchvItemSaveData boxes = Entry(17101, 17102);
            Assert.Equal(17101, boxes.achvId);
            Assert.Equal((int)AchvStatus.NotDone, boxes.achvStatus);
            int before = AchievementMgr.Instance.CanGetAchvNum;

            // What FreeBoxPanel does for each free box opened.
            for (int i = 0; i < 5; i++)
            {
                AchievementMgr.Instance.FinishAchv(ACHV_TYPE.Addive_Open_Box);
            }
            Assert.Equal((int)AchvStatus.NotReceived, boxes.achvStatus);
            Assert.Equal(1f, boxes.currentProgress);
            Assert.Equal(before + 1, AchievementMgr.Instance.CanGetAchvNum);

            // The claim of AchievementItem: the next step keeps the five boxes already opened.
            AchievementMgr.Instance.UpdateAchvStatus(17101, AchvStatus.NotReceived, AchvStatus.Received);
            Assert.Equal(17102, boxes.achvId);
            Assert.Equal((int)AchvStatus.NotDone, boxes.achvStatus);
            Assert.Equal(5, boxes.currentValue);
            Assert.Equal(5f / 30f, boxes.currentProgress, 4);
            Assert.Equal(before, AchievementMgr.Instance.CanGetAchvNum);
        }
    }
}
