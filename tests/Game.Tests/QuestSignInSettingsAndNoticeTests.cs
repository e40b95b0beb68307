using System;
using System.IO;
using System.Linq;
using System.Threading;
using GameServerStandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// Jobs 11, 12, 18 and 19 from the start, as host/Program.cs drives them: daily quests, new-player
/// tasks and achievements paid on their claim; sign-in to the next-day gift; settings; the notice.
/// </summary>
public class QuestSignInSettingsAndNoticeTests : IDisposable
{

    // Other tests' server and player, given back after each test here.
    readonly string m_strServerUrl = GlobalConfig.server_base_url;
    readonly string m_strResourceUrl = GlobalConfig.SERVER_RESOURCE_URL;
    readonly string m_strPlayerId = SkyNetSDKController.PlayerId;

    public void Dispose()
    {
        GlobalConfig.server_base_url = m_strServerUrl;
        GlobalConfig.SERVER_RESOURCE_URL = m_strResourceUrl;
        SkyNetSDKController.PlayerId = m_strPlayerId;
        NewSignNet.signInfo = new SignInfo();
    }

    static bool s_bStarted;

    /// <summary>
    /// The start (GameStart), on a fresh save folder the first time; then back to the main page
    /// alone, with this class's server and player.
    /// </summary>
    static void Start()
    {
        if (!s_bStarted)
        {
            s_bStarted = true;
            GameStart.FreshSave("jobsC");
            GameStart.Run();
        }
        GlobalConfig.server_base_url = GameStart.Server.BaseUrl;
        GlobalConfig.SERVER_RESOURCE_URL = GameStart.Server.BaseUrl;
        SkyNetSDKController.PlayerId = GameStart.PlayerId;
        // The pop-ups an earlier test left open close.
        foreach (BasePopUI kPop in GameObject.Find("UIRoot").GetComponentsInChildren<BasePopUI>())
        {
            UIManager.UnPop(kPop, null, true);
        }
        GameStart.Frames(60);
    }

    static T Pop<T>(UIPop ePop) where T : BasePopUI
    {
        UIManager.Pop(ePop);
        GameStart.Frames(60);
        return UIManager.Get<T>(ePop);
    }

    /// <summary>
    /// The player's click: the kit's OnClick message to the object, then frames.
    /// </summary>
    static void Click(Component kButton)
    {
        kButton.gameObject.SendMessage("OnClick");
        GameStart.Frames(60);
    }

    static int Gold
    {
        get { return PlayerItemManager.getCurrentItemNumByType(PLAYER_ITEM_TYPE.Gold); }
    }

    [Fact]
    public void AchievementClaimPaysTheRewardAndMovesToTheNextStep()
    {
        Start();
        for (int i = 0; i < 5; i++)
        {
            AchievementMgr.Instance.FinishAchv(ACHV_TYPE.Addive_Open_Box);
        }
        AchievementPopUp kPop = Pop<AchievementPopUp>(UIPop.AchvPopUp);
        AchievementItem kItem = kPop.GetComponentsInChildren<AchievementItem>().First(a => a.UISprite_AchvBtnUnreceived.gameObject.activeInHierarchy);
        int iBefore = Gold;

        Click(kItem.UISprite_AchvBtnUnreceived);

        Assert.Equal(iBefore + 500, Gold);
        // The group moves on to its next step, whose reward (10 diamonds) the row shows.
        Assert.Contains(GDM.getSaveAbleData<NewAchievementSaveData>().mNewAchvList, a => a.achvId == 17102);
        Assert.Equal("X10", kItem.UIGrid_ItemGrid.GetComponentInChildren<TaskGainItem>().mLabel.text);
    }
    [Fact]
    public void ARunsScoreCompletesTheScoreAchievementWhoseClaimPays()
    {
        Start();
        RunContentTests.StartRun();
        // The score of a long run, whose distance the quests and camp tasks claimed here don't see.
        GameRoundInfo.Score.Value += 10000;
        RunContentTests.EndRun();
        AchievementPopUp kPop = Pop<AchievementPopUp>(UIPop.AchvPopUp);
        AchievementItem kItem = kPop.GetComponentsInChildren<AchievementItem>().First(a => a.UISprite_AchvBtnUnreceived.gameObject.activeInHierarchy);
        int iBefore = Gold;

        Click(kItem.UISprite_AchvBtnUnreceived);

        Assert.Equal(iBefore + 500, Gold);
        Assert.Contains(GDM.getSaveAbleData<NewAchievementSaveData>().mNewAchvList, a => a.achvId == 17002);
    }
    [Fact]
    public void AnAchievementsRewardPackageShowsEachOfItsItems()
    {
        Start();
        AchievementPopUp kPop = Pop<AchievementPopUp>(UIPop.AchvPopUp);
        // The pet collector's reward package holds diamonds and gold.
        AchievementItem kItem = kPop.GetComponentsInChildren<AchievementItem>().First(a => a.UILabel_AchvContent.text.StartsWith("宠物收藏家"));

        Assert.Equal(2, kItem.UIGrid_ItemGrid.GetComponentsInChildren<TaskGainItem>(true).Length);
    }
    [Fact]
    public void SignInPaysTodayAndItsDialogLeadsToTomorrowsGift()
    {
        Start();
        // What UIShowOrderManager's sign-in step asks through ShouldPopupSignPage.
        NewSignNet.LoadSignConfig();
        GameStart.RunUntil(() => NewSignNet.bIsActive);
        SignPopUp kSign = Pop<SignPopUp>(UIPop.SignPopUp);
        int iBefore = Gold;

        Click(kSign.UIWidget_SignButton);
        GameStart.RunUntil(() => NewSignNet.signInfo.mSignData.canGet == 0);
        GameStart.Frames(60);

        Assert.Equal(iBefore + 500, Gold);
        GainItemDialog kDialog = UIManager.Get<GainItemDialog>(UIPop.GainItemDialog);
        Click(NGUIUtils.FindGameObject(kDialog.gameObject, "mClickButton").transform);
        MorrowPop kMorrow = UIManager.Get<MorrowPop>(UIPop.MorrowPop);
        Assert.True(kMorrow.gameObject.activeInHierarchy);
        Assert.Equal("第2天登录领取", kMorrow.UILabel_Title.text);

        // Its Close takes it off the stack through UIManager.UnPop, which closes it once.
        Click(kMorrow.UISprite_GetBtn);
        Assert.False(kMorrow.gameObject.activeSelf);
    }
    [Fact]
    public void ADailyQuestFinishedInARunPaysOnItsClaim()
    {
        Start();
        // Past the three days of the new-player camp, runs count for the daily quests.
        GDM.getSaveAbleData<NewDailyQuestSaveData>().m_newTrainTaskDay = 4;
        DailyQuestItemSaveData kQuest = DailyQuestData.Instance.CurQuestList.First(q => q.questType != 29);
        Cfg_DailyQuestConfig kCfg = DailyQuestData.GetConfigTaskById(kQuest.questId);
        DailyQuestData.Instance.FinishQuest((DAILY_QUEST_TYPE)kQuest.questType, int.Parse(kCfg.ConditionValue));
        ActivityUIManager kPage = Pop<ActivityUIManager>(UIPop.ActivityPage);
        DailyQuestItem kItem = kPage.GetComponentsInChildren<DailyQuestItem>().Single(q => q.UISprite_GetPrizeButton.gameObject.activeInHierarchy);
        int iBefore = PlayerItemManager.getItemNumById(kCfg.TaskItemId);

        Click(kItem.UISprite_GetPrizeButton);

        Assert.Equal(iBefore + kCfg.TaskItemNum, PlayerItemManager.getItemNumById(kCfg.TaskItemId));
        Assert.True(kQuest.hasGotPrize);
        Assert.True(kItem.UILabel_GottedPrizeLabel.gameObject.activeSelf);
    }

    [Fact]
    public void QuestsHandedOutYesterdayAreNewOnTheNextMainPageAndQuestPage()
    {
        Start();
        NewDailyQuestSaveData kSave = GDM.getSaveAbleData<NewDailyQuestSaveData>();
        kSave.m_newTrainTaskDay = 4;
        kSave.m_uiGetQuestTimeStamp = ServerTime.Instance.CurrentTimeStamp - 24 * 3600;
        kSave.m_curQuestList.ForEach(q => q.hasGotPrize = true);
        int iLetterIndex = kSave.m_letterIndex;

        // The main page of a start reads the camp's day, which also ends yesterday's quests.
        UIManager.Open(UIPage.MainPage);
        GameStart.Frames(60);
        ActivityUIManager kPage = Pop<ActivityUIManager>(UIPop.ActivityPage);

        Assert.NotEqual(iLetterIndex, kSave.m_letterIndex);
        Assert.DoesNotContain(kSave.m_curQuestList, q => q.hasGotPrize);
        Assert.DoesNotContain(kPage.GetComponentsInChildren<DailyQuestItem>(), q => q.UILabel_GottedPrizeLabel.gameObject.activeSelf);
    }

    [Fact]
    public void ANewPlayerTaskFinishedInRunsPaysOnItsClaim()
    {
        Start();
        GDM.getSaveAbleData<NewDailyQuestSaveData>().m_newTrainTaskDay = 1;
        DailyQuestData.Instance.FinishQuest(DAILY_QUEST_TYPE.Addive_Run_Distance, 1200);
        DailyQuestData.Instance.FinishQuest(DAILY_QUEST_TYPE.Addive_Run_Distance, 800);
        NewPlayerTaskPopUp kPop = Pop<NewPlayerTaskPopUp>(UIPop.NewPlayerTaskPopUp);
        NewPlayerTaskItem kItem = kPop.GetComponentsInChildren<NewPlayerTaskItem>().Single(t => t.UISprite_TaskBtnUnreceived.gameObject.activeInHierarchy);
        int iBefore = Gold;

        Click(kItem.UISprite_TaskBtnUnreceived);

        Assert.True(Gold > iBefore);
        Assert.Contains(DailyQuestData.Instance.CurTaskList, t => t.taskType == (int)DAILY_QUEST_TYPE.Addive_Run_Distance && t.taskStatus == (int)TASK_STATUS.BLOCK);
    }
    [Fact]
    public void PastTheCampTheMainPagesTaskTipTellsOfAClaimableDailyQuest()
    {
        Start();
        NewGuideSaveData kGuide = GDM.getSaveAbleData<NewGuideSaveData>();
        bool bGuide = kGuide.m_bExcutedOperateGuide;
        kGuide.m_bExcutedOperateGuide = true; // the task button shows past the guide
        GDM.getSaveAbleData<NewDailyQuestSaveData>().m_newTrainTaskDay = 4;
        Assert.False(DailyQuestData.Activitying); // and hands out the day's quests, if not yet
        DailyQuestItemSaveData kQuest = DailyQuestData.Instance.CurQuestList.First(q => q.questType != 29 && !q.hasGotPrize);
        DailyQuestData.Instance.FinishQuest((DAILY_QUEST_TYPE)kQuest.questType, int.Parse(DailyQuestData.GetConfigTaskById(kQuest.questId).ConditionValue));
        // The camp's tasks were all claimed (for this test alone).
        TaskItemSaveData[] kClaimable = DailyQuestData.Instance.CurTaskList.Concat(DailyQuestData.Instance.CurMiddleTaskList).Concat(DailyQuestData.Instance.CurMaxTaskList)
            .Where(t => t.taskStatus == (int)TASK_STATUS.CAN_RECEIVE).ToArray();
        Array.ForEach(kClaimable, t => t.taskStatus = (int)TASK_STATUS.BLOCK);

        UIManager.Open(UIPage.MainPage);
        GameStart.Frames(60);
        UnLockedMainPage kTown = UIManager.Get<MainPage>(UIPage.MainPage).GetComponentInChildren<UnLockedMainPage>();
        kGuide.m_bExcutedOperateGuide = bGuide;
        Array.ForEach(kClaimable, t => t.taskStatus = (int)TASK_STATUS.CAN_RECEIVE);

        Assert.True(kTown.UIButtonScale_ETaskButton.gameObject.activeSelf);
        Assert.True(kTown.UISprite_ETaskTips.gameObject.activeSelf);
    }

    [Fact]
    public void ACampTaskMissingFromTheQuestTableGetsItsRowAndTheQuestsGoOn()
    {
        Start();
        NewPlayerTaskPopUp kPop = Pop<NewPlayerTaskPopUp>(UIPop.NewPlayerTaskPopUp);
        // A saved task whose id the quest table no longer has, in a row made as the pop-up makes each.
        GameObject kRow = NGUITools.AddChild(kPop.UIGrid_Grid1.gameObject, Resources.Load("Prefabs/UI/NewPlayerTask/NewPlayerTaskItem", typeof(GameObject)) as GameObject);
        NewPlayerTaskItem kItem = kRow.GetComponent<NewPlayerTaskItem>();

        kItem.Init(new TaskItemSaveData { taskId = 99999, taskStatus = (int)TASK_STATUS.UNDERWAY });
        // Each quest's progress reaches every row.
        DailyQuestData.Instance.FinishQuest(DAILY_QUEST_TYPE.Addive_Buy_Prewar_Prop, 1);

        Assert.True(kItem.UISprite_TaskBtnUnfinish.gameObject.activeSelf);
        UnityEngine.Object.Destroy(kRow);
        GameStart.Frames(1);
    }
    static T Field<T>(object kObject, string strName)
    {
        return (T)kObject.GetType().GetField(strName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(kObject);
    }

    [Fact]
    public void SettingsSwitchTheMusicOffAndRenameThePlayer()
    {
        Start();
        SettingUI kSetting = Pop<SettingUI>(UIPop.Setting);
        bool bEffects = GDM.getSaveAbleData<GameData>().isOpenGameEffectsMusic;

        Click(Field<CustomTroggle>(kSetting, "mGameMusicTog"));
        Assert.Equal(!bEffects, GDM.getSaveAbleData<GameData>().isOpenGameEffectsMusic);

        // The rename button's handler, as the prefab wires it.
        kSetting.OnClickRename();
        GameStart.Frames(60);
        InputDialogPage kInput = UIManager.Get<InputDialogPage>(UIPop.InputDialogPage);
        kInput.UIInput_Inputbox.value = "Runner";
        Click(kInput.UIButtonScale_YesButton);
        GameStart.RunUntil(() => GDM.getSaveAbleData<GameData>().bIsRename);
        GameStart.Frames(60);

        Assert.Equal("Runner", GDM.getSaveAbleData<GameData>().m_strLocalNickName);
        Assert.Equal("Runner", Field<UILabel>(kSetting, "mNickNameLab").text);
        Assert.False(Field<UIButton>(kSetting, "mRenameBtn").gameObject.activeSelf);
    }
    [Fact]
    public void TheWeeksNoticeShowsItsBannerAndItsButtonClosesIt()
    {
        Start();
        NoticeManager.isOpened = false; // shown once a run: an earlier test's main page may have shown it
        NoticeMessageData.Instance.Init();
        GameStart.RunUntil(() => NoticeManager.Activitying && NoticeMessageData.Instance.IsBackgroundTextureReady);
        // The start-up order's notice step.
        NoticeDialogPopUp kNotice = UIManager.Get<NoticeDialogPopUp>(UIPop.NoticeDialogPopUp);
        Assert.True(kNotice.CanOpen());
        UIManager.Pop(UIPop.NoticeDialogPopUp);
        GameStart.Frames(60);
        Assert.NotNull(kNotice.t_Bg.mainTexture);
        Assert.Equal("确定", kNotice.l_GotoLabel.text);

        Click(kNotice.b_GoTo);

        Assert.False(kNotice.gameObject.activeSelf);
        Assert.False(kNotice.CanOpen());
    }
}
