/*
 * Starts the game once for the class on a fresh save and marks the guide as done. Before each test
 * it points the server URLs and player id back at GameStart's server and opens the main page. Each
 * test opens a page the way the player would, through button messages or UIManager. It then waits
 * frames for the server's replies and checks the labels the page shows. The tests share the one
 * running game, so pages and save data left by one test are still there for the next.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Threading;
using GameServerStandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// Jobs 13-17 (friends, ranks, duels, letters, activities) driven from the start, as the host does
/// it: the Loading scene, scene "Game", sign-in on the server stand-in, the main page, then the page.
/// </summary>
public class FriendRankDuelLetterAndActivityTests
{

    /// <summary>
    /// Static, so the fresh save and GameStart.Run happen once per process, however many tests run.
    /// </summary>
    static bool s_bStarted;

    /// <summary>
    /// The start (GameStart) on a fresh save of a player past the guide, the first time; each job
    /// then starts from the main page.
    /// </summary>
    static void Start()
    {
        if (!s_bStarted)
        {
            s_bStarted = true;
            GameStart.FreshSave("jobsD");
            GameStart.Run();
            GDM.getSaveAbleData<NewGuideSaveData>().m_bExcutedOperateGuide = true; // a player past the guide
        }
        // Set again each time because NetworkFixture points the URLs at its own server and sets
        // the player id for its own tests.
        GlobalConfig.server_base_url = GlobalConfig.SERVER_RESOURCE_URL = GameStart.Server.BaseUrl;
        SkyNetSDKController.PlayerId = GameStart.PlayerId;
        if (!UIManager.IsPageActive(UIPage.MainPage))
        {
            UIManager.Open(UIPage.MainPage);
            Frames(30);
        }
    }

    static void Frames(int iCount)
    {
        for (int i = 0; i < iCount; i++)
        {
            Engine.Frame();
            // The one-millisecond sleep lets the server thread answer between frames.
            Thread.Sleep(1);
        }
    }

    static string[] Labels(Component ui)
    {
        // Includes inactive children and drops empty texts, so checks can look for an exact label.
        return ui.GetComponentsInChildren<UILabel>(true).Select(l => l.text).Where(s => !string.IsNullOrEmpty(s)).ToArray();
    }

    [Fact]
    public void DuelShopsListTheirGoods()
    {
        Start();
        UIManager.Open(UIPage.PvpShopPage);
        Frames(5);
        PvpShopPage kShop = UIManager.Get<PvpShopPage>(UIPage.PvpShopPage);
        Assert.Equal(ConfigData.Instance.PvpShopConfigDic.Count, kShop.GetComponentsInChildren<PvpRewardItem>(true).Length);
        // The first row's count shows as an X followed by its Num.
        Assert.Contains("X" + ConfigData.Instance.PvpShopConfigDic.Values.First().Num, Labels(kShop));

        UIManager.Open(UIPage.PointShopPage);
        Frames(5);
        PointShopPage kPoints = UIManager.Get<PointShopPage>(UIPage.PointShopPage);
        Assert.Equal(ConfigData.Instance.PointShopConfigList.Count, kPoints.GetComponentsInChildren<PointRewardItem>(true).Length);
    }

    [Fact]
    public void DuelLobbyOpensFromTheMainPageAndMatchesAnOpponent()
    {
        Start();
        // Waits for PVPManager to report its sync before the lobby is opened.
        GameStart.RunUntil(() => PVPManager.Syned);
        UnLockedMainPage kMain = UnityEngine.Object.FindObjectOfType<UnLockedMainPage>();
        kMain.Open();
        Click(kMain, "UIButtonScale_APVPButton");
        Frames(30);
        Assert.True(UIManager.IsPageActive(UIPage.PvpPage));
        // The lobby's cursor starts on the first room the server listed.
        Assert.Equal(PVPManager.RoomInfo.roomList[0].roomId, PVPManager.CursorRoomId);

        PvpPage kLobby = UIManager.Get<PvpPage>(UIPage.PvpPage);
        Click(kLobby, "UIButton_PlayRecordButton");
        GameStart.RunUntil(() => UnityEngine.Object.FindObjectOfType<PvpRecordPage>() != null);
        // The record page pops over the lobby and is closed before the play button is clicked.
        UIManager.UnPop(UnityEngine.Object.FindObjectOfType<PvpRecordPage>());
        Frames(5);
        Click(kLobby, "UIButton_PlayButton");
        GameStart.RunUntil(() => PVPManager.MatchInfo != null);
        Frames(30);
        Assert.Contains(PVPManager.MatchInfo.nick, Labels(kLobby));
        // The duel run belongs to the run's tests: leave the match before its countdown starts one.
        UIManager.Open(UIPage.MainPage);
        PVPManager.Instance.ToState(PVPManager.PvpState.Null);
        PVPManager.IsPvpMode = false;
    }

    static void Click(Component ui, string strName)
    {
        GameObject go = NGUIUtils.FindGameObject(ui.gameObject, strName);
        // The name is the failure message, so a missing or hidden button names itself.
        Assert.True(go != null && go.activeInHierarchy, strName);
        // NGUI buttons act on an OnClick message, so sending it stands for a tap.
        go.SendMessage("OnClick");
        Frames(3);
    }

    [Fact]
    public void FriendInviteShowsAsANoticeAndAcceptingMakesAFriend()
    {
        Start();
        string strMe = SkyNetSDKController.PlayerId;
        // A second player signs in on the server; while the id is theirs, the invite goes out from
        // them to this player.
        string strOther = GameStart.Server.State.Login("jobsD-friend");
        SkyNetSDKController.PlayerId = strOther;
        bool bInvited = false;
        FriendSysNetwork.Instance.Invite(strMe, () => bInvited = true);
        GameStart.RunUntil(() => bInvited);
        SkyNetSDKController.PlayerId = strMe;

        UnityEngine.Object.FindObjectOfType<UnLockedMainPage>().OnClickFriend(null);
        GameStart.RunUntil(() => UIManager.IsPageActive(UIPage.Friend));
        Frames(30);
        FriendUIMgr kFriends = UIManager.Get<FriendUIMgr>(UIPage.Friend);
        Assert.Contains("1", Labels(kFriends));
        Click(kFriends, "mFriendNoticeTgl");
        // Single fails unless the notice tab holds exactly one item.
        FriendItemUI kInvite = kFriends.GetComponentsInChildren<FriendItemUI>().Single();
        Click(kInvite, "UISprite_AgreeFriend");
        GameStart.RunUntil(() => FriendDataManager.Instance.FriendDataList.Any(f => f.userId == strOther));
        Click(kFriends, "mMyFriendTgl");
        // A friend's label may hold the id alone or inside longer text.
        Assert.Contains(kFriends.GetComponentsInChildren<FriendItemUI>(), f => Labels(f).Contains(strOther) || Labels(f).Any(l => l.Contains(strOther)));
    }

    [Fact]
    public void RankPopUpsListTheUploadedRunScore()
    {
        Start();
        // Above what the runs of other tests score for this player: the ranks show the week's best.
        bool bUploaded = false;
        RankNetwork.s_Instance.UploadRankScore(987654, () => bUploaded = true, 900, 60, 120, 2, 1);
        GameStart.RunUntil(() => bUploaded);

        UIManager.Pop(UIPop.GradingRank);
        GradingRankPopUp kGrading = UnityEngine.Object.FindObjectOfType<GradingRankPopUp>();
        // Waits for the server's reply to fill in the score, then closes the pop-up before the
        // next one opens.
        GameStart.RunUntil(() => Labels(kGrading).Contains("987654"));
        UIManager.UnPop(kGrading);

        UIManager.Pop(UIPop.RankUI);
        NewRankPopUp kSeason = UnityEngine.Object.FindObjectOfType<NewRankPopUp>();
        GameStart.RunUntil(() => Labels(kSeason).Contains("987654"));
    }

    [Fact]
    public void LettersFromARunAreExchangedForGold()
    {
        Start();
        GameStart.RunUntil(() => CollectExchangeNet.Activitying);
        bool bSubmitted = false;
        // Adds 45 letters as if from a run; the pop-up then shows them as 4.5.
        CollectExchangeNet.SubmitExchange(45, ExchangeUpdateSource.GameCollect, "run", ok => bSubmitted = ok);
        GameStart.RunUntil(() => bSubmitted);

        UIManager.Pop(UIPop.CollectExchangePopUp);
        CollectExchangePopUp kExchange = UnityEngine.Object.FindObjectOfType<CollectExchangePopUp>();
        GameStart.RunUntil(() => Labels(kExchange).Contains("我的话费券：4.5"));
        int iGold = GDM.getSaveAbleData<GameData>().GoldNum;
        CollectExchangeItem kGoldOffer = kExchange.GetComponentsInChildren<CollectExchangeItem>().First(i => Labels(i).Contains("金币X1000"));
        Click(kGoldOffer, "UISprite_ExchangeButton");
        GameStart.RunUntil(() => GDM.getSaveAbleData<GameData>().GoldNum == iGold + 1000);
        // The gold offer took 30 of the 45 letters, leaving 15.
        Assert.Equal(15, CollectExchangeNet.m_dOwnCollectNum.Value);
        // The save's exchange record ends with the offer just bought, which the record pop-up then
        // lists.
        Assert.Equal("金币X1000", GDM.getSaveAbleData<CollectExchangeData>().mExchangeRecord.Last().exItemInfo);
        Click(kExchange, "UILabel_PrizeRecord");
        Frames(30);
        Assert.Contains("金币X1000", Labels(UnityEngine.Object.FindObjectOfType<CollectExchangeRecordPopUp>()));
    }

    [Fact]
    public void ActivityPageShowsTheDailyQuestsAndTheLettersToCollect()
    {
        Start();
        UIManager.Pop(UIPop.ActivityPage); // the main page's task button, shown after the new-player days
        Frames(30);
        ActivityUIManager kActivity = UnityEngine.Object.FindObjectOfType<ActivityUIManager>();
        Assert.Equal(3, kActivity.GetComponentsInChildren<DailyQuestItem>().Length);
        string strWord = Cfg_CharacterConfig.GetCharacterConfigById(GDM.getSaveAbleData<CharacterSaveData>().CurrentSelectedCharacterId).Letters;
        // The selected character's Letters word is matched against each label with its spaces
        // stripped, so a word set out with spaces still matches.
        Assert.Contains(Labels(kActivity), l => l.Replace(" ", "").Contains(strWord));
    }

    [Fact]
    public void ChampionshipTabShowsTheServersLeague()
    {
        Start();
        // Made from its prefab and opened directly, not through UIManager.
        RaceRankUI kRace = UnityEngine.Object.Instantiate(Resources.Load<RaceRankUI>("Prefabs/UI/Rank/RaceRankUI"));
        kRace.OpenUI();
        // The league state leaves NONE once the server's reply has been read.
        GameStart.RunUntil(() => ChampionshipMgr.CurrentActivityState != LEAGUE_STATE.NONE);
        Frames(5);
        // The server's league is the contest (activityType 1).
        Assert.Equal(1, ChampionshipMgr.m_activityType);
        Assert.Contains("魔晶争霸赛", Labels(kRace));
    }
}
