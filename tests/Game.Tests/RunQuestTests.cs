using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// What a run counts besides its gold: its distance and score for the daily quests, its score for
/// the goal tasks on the HUD.
/// </summary>
public class RunQuestTests : IDisposable
{
    /// <summary>
    /// The run ends on the result page; back to the town for the tests that share this start, as
    /// the result page's back button goes.
    /// </summary>
    public void Dispose()
    {
        if (!UIManager.IsPageActive(UIPage.GameResultUI))
        {
            PlayerController.Instance.Death(DEATH_TYPE.DeathBounce);
            ReviveUI.OnGameOver(false);
        }
        UIManager.Open(UIPage.MainPage);
        GameStart.RunUntil(() => ISingleton<GameController>.Instance.IsCurrentModeType(GAME_MODE_TYPE.MainPaging));
    }

    /// <summary>
    /// From the start (GameStart), a new player past the guide on a fresh save.
    /// </summary>
    static void Start()
    {
        GameStart.Run();
        GameStart.FreshSave("runQuests");
        GlobalConfig.server_base_url = GlobalConfig.SERVER_RESOURCE_URL = GameStart.Server.BaseUrl;
        // The fresh save is a phone of its own, whose runs' scores stay off the other tests' ranks.
        Assert.True(SkyNetPhone.SignIn(GameStart.Server.BaseUrl));
        GDM.getSaveAbleData<NewGuideSaveData>().m_bExcutedOperateGuide = true;
    }

    /// <summary>
    /// Into a run as the main page's start button goes.
    /// </summary>
    static void Run()
    {
        GameController kGame = ISingleton<GameController>.Instance;
        kGame.ChangeMode(GAME_MODE_TYPE.None);
        UIManager.CloseCurrentPage(() => kGame.ChangeMode(GAME_MODE_TYPE.PreGame));
        GameStart.RunUntil(() => kGame.IsCurrentModeType(GAME_MODE_TYPE.Running));
    }

    static DailyQuestItemSaveData Quest(DAILY_QUEST_TYPE eType)
    {
        Cfg_DailyQuestConfig kCfg = ConfigData.Instance.DailyQuestConfigList.First(c => c.ConditionType == (int)eType && c.level < 4);
        return new DailyQuestItemSaveData { questId = kCfg.TaskID, questType = kCfg.ConditionType, currentLevel = kCfg.level };
    }

    [Fact]
    public void ARunsDistanceAndScoreCompleteTheirDailyQuests()
    {
        Start();
        // Past the three days of the new-player camp, with a distance and a score quest today.
        GDM.getSaveAbleData<NewDailyQuestSaveData>().m_newTrainTaskDay = 4;
        List<DailyQuestItemSaveData> kQuests = DailyQuestData.Instance.CurQuestList;
        kQuests.Clear();
        kQuests.Add(Quest(DAILY_QUEST_TYPE.Single_Run_Distance));
        kQuests.Add(Quest(DAILY_QUEST_TYPE.Single_Get_Score));
        Run();

        GameRoundInfo.OnRun(20000, 600, false);
        PlayerController.Instance.Death(DEATH_TYPE.DeathBounce);
        ReviveUI.OnGameOver(false);
        Engine.Frame();

        Assert.True(UIManager.IsPageActive(UIPage.GameResultUI));
        Assert.Equal(2, DailyQuestData.Instance.CanGetPrizeQuestNum);
    }

    static string Label(Component kTask, string strName)
    {
        return kTask.GetComponentsInChildren<UILabel>().First(l => l.name == strName).text;
    }

    [Fact]
    public void AGoalTaskOfTheRunPaysWhenTheScoreReachesItAndTheNextShows()
    {
        Start();
        Run();
        NewGamingTaskUIDialog kTask = UIManager.Get<InGameUIMgr>(UIPage.InGameUIMgr).GetComponentInChildren<NewGamingTaskUIDialog>();
        ConfigGamingTask kFirst = GamingTaskData.mGamingTaskDataList[0];
        ConfigGamingTask kNext = GamingTaskData.mGamingTaskDataList[1];
        Assert.Equal("x" + kFirst.m_kConfigTask.TaskRewardNum, Label(kTask, "m_kPrizeLabel"));
        Assert.Equal((kFirst.ConditionValue - Mathf.FloorToInt(GameRoundInfo.Score.Value)).ToString(), Label(kTask, "m_kRestDistance"));
        int iGold = GameRoundInfo.RealGoldNum.Value;

        GameRoundInfo.OnRun(kFirst.ConditionValue, 0, false);
        // The done task slides out and the next slides in.
        for (int i = 0; i < 30; i++)
        {
            Engine.Frame();
        }

        Assert.Equal(1, GamingTaskData.CurrentTaskIndex);
        // The reward is gold that the result page credits, with the coins picked meanwhile.
        Assert.True(GameRoundInfo.RealGoldNum.Value >= iGold + kFirst.m_kConfigTask.TaskRewardNum);
        Assert.Equal("x" + kNext.m_kConfigTask.TaskRewardNum, Label(kTask, "m_kPrizeLabel"));
        Assert.Equal((kNext.ConditionValue - Mathf.FloorToInt(GameRoundInfo.Score.Value)).ToString(), Label(kTask, "m_kRestDistance"));
    }
}
