using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Saves go through GDM.Save to XML files and come back on a fresh load, with the effects of
    /// OnCreate and OnLoadFinish.
    /// </summary>
    public class SaveDataTests
    {
        /// <summary>
        /// A fresh start of the game: GDM holds no save yet and reads each one again from its file.
        /// </summary>
        static void FreshLoad()
        {
            var dic = (System.Collections.IDictionary)typeof(GDM)
                .GetField("m_kSaveDataDic", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
                .GetValue(null);
            dic.Clear();
        }

        static void DeleteSave(SAVE_DATA_TYPE type)
        {
            File.Delete(Path.Combine(Application.persistentDataPath, type + ".xml"));
        }

        [Fact]
        public void GameDataSavedByGdmComesBackWithItsRebuiltMultipliers()
        {
            DeleteSave(SAVE_DATA_TYPE.GameData);
            FreshLoad();
            GameData data = GDM.getSaveAbleData<GameData>();
            Assert.Equal(5500, data.GoldNum);
            data.GoldNum = 1234;
            data.AddSuperItem(10051);
            Assert.Equal(2, data.ItemSocreMulti);
            GDM.Save(SAVE_DATA_TYPE.GameData);

            FreshLoad();
            GameData loaded = GDM.getSaveAbleData<GameData>();
            Assert.NotSame(data, loaded);
            Assert.Equal(1234, loaded.GoldNum);
            Assert.Equal(new List<int> { 10051 }, loaded.OwnSuperItemList);
            // The multiplier is not saved: OnLoadFinish rebuilds it from the owned super items.
            Assert.Equal(2, loaded.ItemSocreMulti);
            Assert.NotEqual(0, loaded.TheDayInstallApp);
        }

        [Fact]
        public void HandlerAskingForTheSaveWhileItIsReadGetsABlankOneThenTheLoadedOne()
        {
            DeleteSave(SAVE_DATA_TYPE.GameData);
            FreshLoad();
            GDM.getSaveAbleData<GameData>().GoldNum = 777;
            GDM.Save(SAVE_DATA_TYPE.GameData);
            FreshLoad();
            // Reading the file sets GoldNum, which dispatches UPDATE_ITEM to pages that show it.
            var seen = new List<int>();
            MyEventHandler handler = objs => { seen.Add(GDM.getSaveAbleData<GameData>().GoldNum); return null; };
            EventDispatcher.GameWorld.Regist("UPDATE_ITEM", handler);
            try
            {
                Assert.Equal(777, GDM.getSaveAbleData<GameData>().GoldNum);
            }
            finally
            {
                EventDispatcher.GameWorld.UnRegist("UPDATE_ITEM", handler);
            }
            Assert.Equal(5500, seen[0]);
        }

        [Fact]
        public void NewSceneSaveOwnsTheFreeSceneAndKeepsBuildingLevelsAcrossLoads()
        {
            DeleteSave(SAVE_DATA_TYPE.SceneUnlockSaveData);
            FreshLoad();
            Assert.Equal(200001, GDM.getSaveAbleData<SceneUnlockSaveData>().CurrentSelectedSceneId);
            Assert.True(SceneUtil.IsSceneUnLocked(200001));
            Assert.False(SceneUtil.IsSceneUnLocked(200002));
            Assert.Equal(1, SceneUnlockSaveData.SceneLevel);

            // StepLevelUp saves through GDM itself.
            SceneUtil.StepLevelUp(200001, 1);
            SceneUtil.StepLevelUp(200001, 1);

            FreshLoad();
            Assert.Equal(2, SceneUtil.GetSceneLevel(200001, 1));
            Assert.Equal(0, SceneUtil.GetSceneLevel(200001, 0));
            Assert.Equal(3, SceneUnlockSaveData.SceneLevel);
        }
    }
}
