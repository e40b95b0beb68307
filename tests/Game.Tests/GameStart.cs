using System;
using System.Collections;
using System.IO;
using System.Threading;
using GameServerStandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The start as host/Program.cs runs it (the scenes of host/Scenes.cs), once a process, for the tests of the jobs: the server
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
        Scenes.BuildLoadingScene();
        Assert.True(SkyNetPhone.SignIn(Server.BaseUrl));
        RunUntil(() => bGameAsked);
        Scenes.BuildGameScene();
        RunUntil(() => UIManager.m_kCurrentPageUI != null);
        PlayerId = SkyNetSDKController.PlayerId;
    }

    /// <summary>
    /// A new player: an empty save folder (GAME_DATA_DIR), no save in GDM's cache, and no pet in
    /// the town or in the pet skills (the pet shown there and its bonuses go with the old save).
    /// </summary>
    public static string FreshSave(string strPrefix)
    {
        if (NewGamePet.Instance != null)
        {
            typeof(NewGamePet).GetField("m_kCurrentPetModel", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(NewGamePet.Instance, null);
        }
        SingleTon<PetSkillManager>.Instance.Reset();
        string strDir = Path.Combine(Path.GetTempPath(), strPrefix + "-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(strDir);
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", strDir);
        ((IDictionary)typeof(GDM).GetField("m_kSaveDataDic", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null)).Clear();
        return strDir;
    }

    public static void Frames(int iCount)
    {
        for (int i = 0; i < iCount; i++)
        {
            Engine.Frame();
        }
    }

    /// <summary>
    /// Frames until bDone holds, at most iMaxFrames.
    /// </summary>
    public static void RunUntil(Func<bool> bDone, int iMaxFrames)
    {
        for (int i = 0; i < iMaxFrames && !bDone(); i++)
        {
            Engine.Frame();
        }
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
