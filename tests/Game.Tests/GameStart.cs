using System;
using System.Collections;
using System.IO;
using System.Threading;
using GameServerStandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The start as host/Program.cs runs it, once a process, for the tests of the jobs: the server
/// stand-in on a free port, the Loading scene with the SDK controller and the network, the sign-in,
/// frames until the Loading scene asks for scene "Game", that scene's root objects and the first
/// page (the cartoon for a new player, else the main page). The save folder is the one
/// GAME_DATA_DIR names then.
/// </summary>
public static class GameStart
{
    public static GameServer Server;
    public static string PlayerId;

    public static void Run()
    {
        if (Server != null)
        {
            return;
        }
        Server = new GameServer(0);
        Server.Start();
        GlobalConfig.server_base_url = GlobalConfig.SERVER_RESOURCE_URL = Server.BaseUrl;

        bool bGameAsked = false;
        SceneManager.sceneRequested = delegate (string strScene) { bGameAsked |= strScene == "Game"; };
        GameObject kHolder = new GameObject("Loading");
        kHolder.SetActive(false);
        PreLoadData kPreLoad = UnityEngine.Object.Instantiate(Resources.Load<PreLoadData>("Scenes/Loading/PreLoadData"), kHolder.transform);
        foreach (Type t in new[] { typeof(BundleVersionPreLoader), typeof(ImagePreLoader), typeof(UIPreLoader), typeof(CharacterPreLoader),
            typeof(PetPreLoader), typeof(NewPetPreLoader), typeof(MonsterPreLoader), typeof(BulletPreLoader), typeof(RoadPreLoader) })
        {
            UnityEngine.Object.Instantiate(Resources.Load("Scenes/Loading/" + t.Name, t), kPreLoad.transform).name = t.Name;
        }
        kPreLoad.transform.parent = null;
        foreach (Type t in new[] { typeof(SkyNetSDKController), typeof(DatacontrollerMgr) })
        {
            UnityEngine.Object.Instantiate(Resources.Load("Scenes/Loading/" + t.Name, t)).name = t.Name;
        }
        Assert.True(SkyNetPhone.SignIn(Server.BaseUrl));
        RunUntil(() => bGameAsked);
        foreach (Type t in new[] { typeof(UICamera), typeof(AudioManager),
            typeof(CameraController), typeof(StartSceneContainer), typeof(RoadController), typeof(PlayerController),
            typeof(InputController), typeof(NewGamePet), typeof(GameController), typeof(AssetsManager),
            typeof(NewGamePetGuide), typeof(EffectControl), typeof(AndroidVersionManager), typeof(LetterModelPool) })
        {
            UnityEngine.Object.Instantiate(Resources.Load("Scenes/Game/" + t.Name, t)).name = t.Name;
        }
        RunUntil(() => UIManager.m_kCurrentPageUI != null);
        PlayerId = SkyNetSDKController.PlayerId;
    }

    /// <summary>
    /// A new player: an empty save folder (GAME_DATA_DIR) and no save in GDM's cache.
    /// </summary>
    public static string FreshSave(string strPrefix)
    {
        string strDir = Path.Combine(Path.GetTempPath(), strPrefix + "-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(strDir);
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", strDir);
        ((IDictionary)typeof(GDM).GetField("m_kSaveDataDic", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null)).Clear();
        return strDir;
    }

    /// <summary>
    /// Frames (the server answers between them) until bDone holds, at most 20 s.
    /// </summary>
    public static void RunUntil(Func<bool> bDone)
    {
        DateTime end = DateTime.UtcNow.AddSeconds(20);
        while (!bDone())
        {
            Assert.True(DateTime.UtcNow < end, "timed out");
            Engine.Frame();
            Thread.Sleep(1);
        }
    }
}
