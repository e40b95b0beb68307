using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Job 21, a new player's way in, driven as the host drives it: the game starts on the
/// cartoon, its go button opens the main page, the start button runs the guide road, whose steps
/// stand the game still until the player swipes the way they show.
/// </summary>
public class NewPlayerGuideTests
{
    static readonly Vector2 LEFT = new Vector2(-1, 0), RIGHT = new Vector2(1, 0), UP = new Vector2(0, 1), DOWN = new Vector2(0, -1);

    static GameObject Shown(Component kUI, string strName)
    {
        Transform kFound = kUI.GetComponentsInChildren<Transform>().FirstOrDefault(t => t.name == strName);
        return kFound == null ? null : kFound.gameObject;
    }

    /// <summary>
    /// The player's tap, once the object shows and its page takes taps.
    /// </summary>
    static void Tap(NewBaseUI kUI, string strName)
    {
        GameStart.RunUntil(() => Shown(kUI, strName) != null && kUI.CanClick);
        Shown(kUI, strName).SendMessage("OnClick");
    }

    /// <summary>
    /// A finger on the screen's middle that moves 200 pixels and lifts, a frame each.
    /// </summary>
    static void Swipe(Vector2 vctDir)
    {
        Vector2 vctStart = new Vector2(Screen.width / 2, Screen.height / 2);
        Input.QueueTouch(new Touch { position = vctStart, phase = TouchPhase.Began });
        Input.QueueTouch(new Touch { position = vctStart + vctDir * 100, phase = TouchPhase.Moved });
        Input.QueueTouch(new Touch { position = vctStart + vctDir * 200, phase = TouchPhase.Ended });
        for (int i = 0; i < 3; i++)
        {
            Engine.Frame();
        }
    }

    static string GuideText
    {
        get { return Shown(UIManager.Get<InGameUIMgr>(UIPage.InGameUIMgr), "GuideText").GetComponent<UILabel>().text; }
    }

    /// <summary>
    /// Scene "Game" starts on a new player's save (the whole start the first time in the process,
    /// else the game controller's own start again) and the player taps through the cartoon and the
    /// main page's start button.
    /// </summary>
    static UnLockedMainPage StartAsNewPlayer()
    {
        GameStart.FreshSave("guide");
        GameController kGame = ISingleton<GameController>.Instance;
        if (GameStart.Server == null)
        {
            GameStart.Run();
        }
        else
        {
            GlobalConfig.server_base_url = GlobalConfig.SERVER_RESOURCE_URL = GameStart.Server.BaseUrl;
            Assert.True(SkyNetPhone.SignIn(GameStart.Server.BaseUrl));
            kGame.ChangeMode(GAME_MODE_TYPE.None);
            kGame.SendMessage("Start");
        }
        // The shipped road data, in case another test put its own under that name.
        RoadPreLoader.Instance.AddRoadData(Resources.Load<RoadData>("Prefabs/RoadRoot/RoadData/NormalRoad"));
        CartoonPage kCartoon = UIManager.Get<CartoonPage>(UIPage.CartoonPage);
        Assert.Same(kCartoon, UIManager.m_kCurrentPageUI);
        Tap(kCartoon, "UISprite_GoButton");
        GameStart.RunUntil(() => UIManager.IsPageActive(UIPage.MainPage));
        return UIManager.Get<MainPage>(UIPage.MainPage).GetComponentInChildren<UnLockedMainPage>();
    }

    /// <summary>
    /// Out of the run, to the town's main page, as the result page's back button goes.
    /// </summary>
    static void BackToTown()
    {
        ISingleton<GameController>.Instance.ChangeMode(GAME_MODE_TYPE.MainPaging);
        UIManager.Open(UIPage.MainPage);
        GameStart.RunUntil(() => UIManager.IsPageActive(UIPage.MainPage));
    }

    [Fact]
    public void ANewPlayerGoesFromTheCartoonThroughTheGuideRunToTheWholeMainPage()
    {
        UnLockedMainPage kTown = StartAsNewPlayer();
        // Only the start button, with the finger on it.
        Assert.False(kTown.UIWidget_ASettingButton.gameObject.activeSelf);
        Assert.False(kTown.UIButtonScale_BShopButton.gameObject.activeSelf);
        GameStart.RunUntil(() => kTown.UISprite_GuideFinger.enabled);
        Tap(kTown.GetComponentInParent<MainPage>(), "UIButtonScale_StartButton");

        // Left of the block in the middle lane, back right, over a low block, under a high one.
        Vector2[] arrSwipes = { LEFT, RIGHT, UP, DOWN };
        for (int i = 0; i < arrSwipes.Length; i++)
        {
            GameStart.RunUntil(() => Time.timeScale == 0f);
            Assert.Equal(Cfg_GuideConfig.GetGuideConfigById(i + 1).introduction, GuideText);
            Swipe(arrSwipes[i]);
            Assert.Equal(1f, Time.timeScale);
        }
        Assert.Equal(string.Empty, GuideText);
        Assert.True(UIManager.Get<InGameUIMgr>(UIPage.InGameUIMgr).mCommonStuffUI.UISprite_PauseBtn.gameObject.activeSelf);
        Assert.Contains("<m_bExcutedOperateGuide>true</m_bExcutedOperateGuide>", File.ReadAllText(Path.Combine(Application.persistentDataPath, "NewGuideSaveData.xml")));

        // The run goes on past the guide road and ends on the shipped road's block; its end counts.
        GameStart.RunUntil(() => UIManager.IsPageActive(UIPage.ReviveUI));
        Tap(UIManager.Get<ReviveUI>(UIPage.ReviveUI), "mCloseBtn");
        GameStart.RunUntil(() => UIManager.IsPageActive(UIPage.GameResultUI));
        Assert.Equal(1, GDM.getSaveAbleData<NewGuideSaveData>().m_iEndGameCount);

        BackToTown();
        Assert.True(kTown.UIWidget_ASettingButton.gameObject.activeSelf);
        Assert.True(kTown.UIButtonScale_BShopButton.gameObject.activeSelf);
        Assert.True(kTown.UISprite_AchievementButton.gameObject.activeSelf);
    }

    [Fact]
    public void AWrongSwipeLeavesTheGameStandingAtTheGuideStep()
    {
        UnLockedMainPage kTown = StartAsNewPlayer();
        Tap(kTown.GetComponentInParent<MainPage>(), "UIButtonScale_StartButton");
        GameStart.RunUntil(() => Time.timeScale == 0f);
        float dZ = PlayerController.Instance.mTranSelf.position.z;

        Swipe(RIGHT);
        Swipe(UP);
        for (int i = 0; i < 30; i++)
        {
            Engine.Frame();
        }
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(dZ, PlayerController.Instance.mTranSelf.position.z);
        Assert.Equal(eTrack_X_State.Center, PlayerController.Instance.mTrack_X_State);
        Assert.Equal(Cfg_GuideConfig.GetGuideConfigById(1).introduction, GuideText);

        Swipe(LEFT);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(eTrack_X_State.Left, PlayerController.Instance.mTrack_X_State);
        BackToTown();
    }
}
