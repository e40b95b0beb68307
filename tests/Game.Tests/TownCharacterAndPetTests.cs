using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using GameServerStandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// Jobs 2 (town and buildings), 6 (characters), 7 (pets) and 22 (item test page; the cartoon and
/// guide of job 21 are in NewPlayerGuideTests), driven from the start as host/Program.cs drives them: the Loading scene, scene "Game",
/// sign-in, the main page, then the player's clicks.
/// </summary>
public class TownCharacterAndPetTests
{

    /// <summary>
    /// The run guide and the box guide done, as after the first runs.
    /// </summary>
    const string GUIDE_DONE = "<m_bExcutedOperateGuide>true</m_bExcutedOperateGuide><m_bExcutedBoxGuide>true</m_bExcutedBoxGuide>";

    /// <summary>
    /// The start, once a process (host/Program.cs's steps); each call then takes a fresh save that
    /// holds the given guide fields (and scene fields, when given) and opens the main page on it.
    /// </summary>
    static MainPage Start(string strGuide, string strScenes = null)
    {
        if (GameStart.Server != null)
        {
            // Back to the town on the earlier test's save (out of a run another test left going).
            ISingleton<GameController>.Instance.ChangeMode(GAME_MODE_TYPE.MainPaging);
            UIManager.Open(UIPage.MainPage);
            GameStart.Frames(30);
        }
        string strDir = GameStart.FreshSave("jobsA");
        File.WriteAllText(Path.Combine(strDir, "NewGuideSaveData.xml"), "<NewGuideSaveData>" + strGuide + "</NewGuideSaveData>");
        if (strScenes != null)
        {
            File.WriteAllText(Path.Combine(strDir, "SceneUnlockSaveData.xml"), "<SceneUnlockSaveData>" + strScenes + "</SceneUnlockSaveData>");
        }
        GameStart.Run();
        GlobalConfig.server_base_url = GameStart.Server.BaseUrl;
        Engine.Frame();
        Assert.True(SkyNetPhone.SignIn(GameStart.Server.BaseUrl));
        UIManager.Open(UIPage.MainPage);
        GameStart.Frames(60);
        Assert.True(UIManager.IsPageActive(UIPage.MainPage));
        return UIManager.Get<MainPage>(UIPage.MainPage);
    }

    /// <summary>
    /// The player's tap on the shown object at the path ("BuildItem2/UISprite_CanUpLevelButton"),
    /// then the seconds the page takes to answer.
    /// </summary>
    static void Click(Component kUI, string strPath, float dSeconds = 1f)
    {
        GameObject go = kUI.gameObject;
        foreach (string strName in strPath.Split('/'))
        {
            go = go.GetComponentsInChildren<Transform>().First(t => t.name == strName).gameObject;
        }
        go.SendMessage("OnClick");
        GameStart.Frames((int)(dSeconds * 30));
    }

    static GameData Game
    {
        get { return GDM.getSaveAbleData<GameData>(); }
    }

    [Fact]
    public void ArrowsShowLockedScenesAndLevellingEveryBuildingUnlocksTheNextScene()
    {
        MainPage kMain = Start(GUIDE_DONE);
        Transform kUnlocked = kMain.transform.Find("UnLockedMainPage");
        Transform kLocked = kMain.transform.Find("LockedMainPage");
        Assert.Equal(200001, MainPage.m_iCurrentSceneId);
        Assert.True(kUnlocked.gameObject.activeSelf);

        Click(kMain, "UISprite_RightArrow");
        Assert.Equal(200002, MainPage.m_iCurrentSceneId);
        Assert.True(kLocked.gameObject.activeSelf);
        Assert.False(kUnlocked.gameObject.activeSelf);
        Click(kMain, "UISprite_LeftArrow");
        Assert.Equal(200001, MainPage.m_iCurrentSceneId);
        Assert.True(kUnlocked.gameObject.activeSelf);

        Game.GoldNum = 12000;
        Game.DiamondNum = 60;
        Click(kMain, "UIWidget_BuildButton");
        UpgradeBuildingPage kBuild = UIManager.Get<UpgradeBuildingPage>(UIPage.UpgradeBuildingPage);
        Assert.Same(kBuild, UIManager.m_kCurrentPageUI);
        Assert.Equal("你有12000", kBuild.transform.Find("UIGrid_Grid/BuildItem1").GetComponentsInChildren<UILabel>().First(l => l.name == "UILabel_OwnNum").text);

        // The house and the altar, the scene's two buildings, are built to the top for free by the
        // guide, which completes the scene.
        Click(kBuild, "BuildItem0/UISprite_CanUpLevelButton", 9f);
        Assert.Equal(5, SceneUtil.GetSceneLevel(200001, 0));
        Assert.True(NewGuideSaveData.HasExcutedBuildHouseGuide);
        Click(kBuild, "BuildItem1/UISprite_CanUpLevelButton", 9f);
        GameStart.Frames(60);

        Assert.Equal(12000, Game.GoldNum);
        Assert.Equal(60, Game.DiamondNum);
        Assert.True(SceneUtil.IsSceneUnLocked(200002));
        Assert.True(UIManager.IsPageActive(UIPage.MainPage));
        // The last upgrade ends in the unlock pop-up, which closes by itself and saves the end of
        // the altar guide; the town shows the new scene.
        Assert.True(UIManager.Get<UnlockScenePopUp>(UIPop.UnlockScenePopUp).gameObject.activeSelf);
        GameStart.Frames(60);
        Assert.False(UIManager.Get<UnlockScenePopUp>(UIPop.UnlockScenePopUp).gameObject.activeSelf);
        Assert.Contains("<m_bExcuteBuildAltarGuide>true</m_bExcuteBuildAltarGuide>", File.ReadAllText(Path.Combine(Application.persistentDataPath, "NewGuideSaveData.xml")));
        Assert.Equal(200002, MainPage.m_iCurrentSceneId);
        Assert.True(kUnlocked.gameObject.activeSelf);
        Click(kMain, "UISprite_LeftArrow");
        Assert.Equal(200001, GDM.getSaveAbleData<SceneUnlockSaveData>().CurrentSelectedSceneId);
    }

    [Fact]
    public void TheTownStartsOnTheSavedSceneWithTheLockedOneGreyAndTheBuildingsAtTheirLevels()
    {
        Start(GUIDE_DONE, "<CurrentSelectedSceneId>200002</CurrentSelectedSceneId><m_OwnSceneInfo>"
            + "<item><key><int>200001</int></key><value><SceneSaveInfo><LevelInfo><int>5</int><int>5</int></LevelInfo></SceneSaveInfo></value></item>"
            + "<item><key><int>200002</int></key><value><SceneSaveInfo><LevelInfo><int>2</int><int>5</int><int>3</int></LevelInfo></SceneSaveInfo></value></item>"
            + "</m_OwnSceneInfo>");
        // The town's start on that save (again, when the process started on another).
        ISingleton<StartSceneContainer>.Instance.SendMessage("Start");
        Transform kTown = ISingleton<StartSceneContainer>.Instance.transform;

        Assert.False(kTown.Find("m_arrScenes0").gameObject.activeSelf);
        Assert.True(kTown.Find("m_arrScenes1").gameObject.activeSelf);
        Assert.False(kTown.Find("m_arrScenes2").gameObject.activeSelf);
        Assert.Equal(1f, kTown.Find("m_arrScenes1/Town").GetComponent<Renderer>().sharedMaterial.GetFloat("_GrayValue"));
        Assert.Equal(0f, kTown.Find("m_arrScenes2/Town").GetComponent<Renderer>().sharedMaterial.GetFloat("_GrayValue"));
        // A building stands at the first frame of its next level's clip, the top level at the end of its own.
        string[] arrPoses = { "Level3", "Level5", "Level4" };
        for (int i = 0; i < arrPoses.Length; i++)
        {
            Assert.NotNull(kTown.Find("m_arrScenes1/m_arrSceneBuilds" + i + "/m_kLevelUpAnimation").GetComponent<Animation>().GetClip(arrPoses[i]));
        }
    }

    [Fact]
    public void CharacterPageBrowsesUnlocksSelectsAndUpgradesAProperty()
    {
        MainPage kMain = Start(GUIDE_DONE);
        Game.GoldNum = 25000;
        PlayerItemManager.AddItem(10013, 100);

        Click(kMain, "UIWidget_CharacterButton");
        CharacterPage kPage = UIManager.Get<CharacterPage>(UIPage.NewCharacterPage);
        Assert.Same(kPage, UIManager.m_kCurrentPageUI);
        Assert.Equal("小龙", kPage.UILabel_CharacterName.text);

        Click(kPage, "UISprite_RightPageButton");
        Assert.Equal("小飞", kPage.UILabel_CharacterName.text);
        // A locked character is bought, not chosen.
        Assert.False(kPage.UIButton_SelectButton.gameObject.activeInHierarchy);
        Click(kPage, "UIButton_UnlockButton");
        Assert.Equal(5000, Game.GoldNum);
        Click(kPage, "UIButton_SelectButton");
        Assert.Equal(60002, GDM.getSaveAbleData<CharacterSaveData>().CurrentSelectedCharacterId);

        int iLevel = CharacterUtil.GetCharacterPropertyLevel(60002, 1);
        Click(kPage, "m_kGrid/UISprite_CanUpLevelButton");
        Assert.Equal(iLevel + 1, CharacterUtil.GetCharacterPropertyLevel(60002, 1));
        Assert.Equal(100 - (20 + iLevel * 10), PlayerItemManager.getItemNumById(10013));
    }

    [Fact]
    public void CharacterPageOpensOnANewCharacterOnceThenOnTheSelectedOne()
    {
        MainPage kMain = Start(GUIDE_DONE);
        PlayerItemManager.AddItem(10012, 1);

        Click(kMain, "UIWidget_CharacterButton");
        CharacterPage kPage = UIManager.Get<CharacterPage>(UIPage.NewCharacterPage);
        Assert.Equal("小雪", kPage.UILabel_CharacterName.text);
        Click(kPage, "BackButton");
        Click(kMain, "UIWidget_CharacterButton");
        Assert.Equal("小龙", kPage.UILabel_CharacterName.text);
    }

    [Fact]
    public void FirstPetHatchesFromTheEggThenThePetPageLevelsUnlocksAndSelects()
    {
        // After the second run the egg was laid; its hatch time has passed.
        MainPage kMain = Start(GUIDE_DONE + "<m_iEndGameCount>2</m_iEndGameCount><m_iGeneratePetTimeStamp>1</m_iGeneratePetTimeStamp>");
        Game.GoldNum = 1000;
        Game.DiamondNum = 250;

        Click(kMain, "UIWidget_PetCharacterButton");
        Assert.Equal(70001, GDM.getSaveAbleData<PetSaveData>().CurrentSelectedPetId);
        Click(kMain, "UIWidget_PetCharacterButton");
        NewPetPage kPage = UIManager.Get<NewPetPage>(UIPage.PetPage);
        Assert.Same(kPage, UIManager.m_kCurrentPageUI);

        Click(kPage, "UIButton_LevelUpButton");
        Assert.Equal(1, PetUtil.GetPetStrengLevel(70001));
        Assert.Equal(500, Game.GoldNum);
        Click(kPage, "UISprite_RightPageButton");
        Assert.Equal("冰龙", kPage.UILabel_PetName.text);
        Click(kPage, "UIButton_UnlockButton");
        Assert.Equal(50, Game.DiamondNum);
        Click(kPage, "UIButton_SelectButton");
        Assert.Equal(70002, GDM.getSaveAbleData<PetSaveData>().CurrentSelectedPetId);
        // Back to the fire dragon: the ice dragon's gold bonus goes with the change.
        Click(kPage, "UISprite_LeftPageButton");
        Click(kPage, "UIButton_SelectButton");
        Assert.Equal(70001, GDM.getSaveAbleData<PetSaveData>().CurrentSelectedPetId);
        Assert.Equal(0f, SingleTon<PetSkillManager>.Instance.GoldMultiply);

        // The boss mode's attack pets: a chain after the player, the last one takes the hits.
        PetManager kPets = ISingleton<PetManager>.Instance;
        kPets.StartBossMode();
        Assert.Equal(2, kPets.PetControllerList.Count);
        Assert.Same(kPets.PetControllerList[0].transform, kPets.PetControllerList[1].FollowObj);
        Assert.True(kPets.GetHurt(1));
        Assert.Equal(2, kPets.PetControllerList[1].Life);
        kPets.EndBossMode();
    }

    [Fact]
    public void ItemTestPageAddsTheTypedItemOrAsksForBothFields()
    {
        Start(GUIDE_DONE);
        long lGold = Game.GoldNum;
        UIManager.Pop(UIPop.AddItemPopUp);
        AddIemTestPage kTest = UIManager.Get<AddIemTestPage>(UIPop.AddItemPopUp);
        kTest.UIInput_InputID.value = "10001";
        Click(kTest, "UISprite_ShureButton");
        Assert.Equal("输入不能为空", UIManager.Get<DialogPage>(UIPop.DialogPage).UILabel_Content.text);
        Assert.Equal(lGold, Game.GoldNum);

        kTest.UIInput_InputNum.value = "1200";
        Click(kTest, "UISprite_ShureButton");
        Assert.Equal(lGold + 1200, Game.GoldNum);
        Assert.Equal("添加成功", UIManager.Get<DialogPage>(UIPop.DialogPage).UILabel_Content.text);
        Assert.Contains("<GoldNum>" + (lGold + 1200) + "</GoldNum>", File.ReadAllText(Path.Combine(Application.persistentDataPath, "GameData.xml")));
    }
}
