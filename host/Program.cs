// The start of the game on the engine stand-in. It does the engine's part and no more: starts the
// game server stand-in (unless GAME_SERVER_URL names one), builds the Loading scene (PreLoadData
// with its loaders as children, in load order, the SDK controller and the network), signs in
// through the phone SDK stand-in, runs frames until the code asks for scene "Game", builds that
// scene's root objects, and runs frames until the code has opened its first page (the cartoon for
// a new player, else the main page). Then it opens the page or pop-up named on its command line
// (unless it is on screen), clicks the buttons named after it, runs frames, and prints what is on
// screen.
//
//   dotnet run --project host -- [PageOrPopUp] [Button | Button#N | Input=text | swipe:Dir | wait:N ...]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using GameServerStandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

public static class Program
{
    const int MAX_FRAMES = 3000;
    const int FRAMES_AFTER_CLICK = 150;
    const float SWIPE_PIXELS = 200f;

    static bool s_bGameSceneAsked;

    public static int Main(string[] args)
    {
        GameServer kServer = null;
        if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("GAME_SERVER_URL")))
        {
            kServer = new GameServer(0);
            kServer.Start();
            Environment.SetEnvironmentVariable("GAME_SERVER_URL", kServer.BaseUrl);
        }
        string strServer = Environment.GetEnvironmentVariable("GAME_SERVER_URL");
        Console.WriteLine("server: " + strServer);

        SceneManager.sceneRequested = delegate (string strScene) { s_bGameSceneAsked = strScene == "Game"; };
        PreLoadData kPreLoad = Scenes.BuildLoadingScene();
        UISlider kBar = (UISlider)typeof(PreLoadData).GetField("mProgressBar", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(kPreLoad);
        // The phone SDK signs in as the SDK controller wakes, while the game loads; the Loading
        // scene's frames take the time of the frame rate the game sets, as on a phone, and the
        // answers to what the sign-in asks come in meanwhile.
        if (!SkyNetPhone.SignIn(strServer))
        {
            return Fail("sign-in gave no player id");
        }
        if (!RunUntil(() => s_bGameSceneAsked, 1000 / Application.targetFrameRate))
        {
            return Fail("the Loading scene never asked for scene \"Game\"");
        }
        Console.WriteLine("loading bar: " + kBar.value);

        Scenes.BuildGameScene();
        if (!RunUntil(() => UIManager.m_kCurrentPageUI != null))
        {
            return Fail("no page opened");
        }
        Console.WriteLine("player: " + SkyNetSDKController.PlayerId);
        // The player looks at the first page while the answers to the requests sent since sign-in
        // come in (gift bags and the like), at most 10 s.
        System.Collections.IList arrPosts = (System.Collections.IList)typeof(DatacontrollerMgr).GetField("mPostList", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(DatacontrollerMgr.ShareInstance);
        for (DateTime end = DateTime.UtcNow.AddSeconds(10); arrPosts.Count > 0 && DateTime.UtcNow < end; System.Threading.Thread.Sleep(1))
        {
            Engine.Frame();
        }

        Dictionary<string, string> dicSaveBefore = ReadSaves();
        if (args.Length > 0)
        {
            UIPage ePage;
            UIPop ePop;
            if (Enum.TryParse(args[0], out ePage))
            {
                if (!UIManager.IsPageActive(ePage))
                {
                    Call(() => UIManager.Open(ePage));
                }
            }
            else if (Enum.TryParse(args[0], out ePop))
            {
                Call(() => UIManager.Pop(ePop));
            }
            else
            {
                return Fail("no page or pop-up named " + args[0]);
            }
            RunFrames(FRAMES_AFTER_CLICK);
            foreach (string strButton in args.Skip(1))
            {
                if (strButton.StartsWith("wait:"))
                {
                    // "wait:N": the player waits N frames.
                    Console.WriteLine(strButton);
                    RunFrames(int.Parse(strButton.Substring(5)));
                    continue;
                }
                if (strButton.StartsWith("swipe:"))
                {
                    // "swipe:Left": a finger that touches the screen's middle, moves and lifts, a frame each.
                    Vector2 vctDir;
                    switch (strButton.Substring(6))
                    {
                        case "Left": vctDir = new Vector2(-1, 0); break;
                        case "Right": vctDir = new Vector2(1, 0); break;
                        case "Up": vctDir = new Vector2(0, 1); break;
                        case "Down": vctDir = new Vector2(0, -1); break;
                        default: return Fail("no swipe " + strButton);
                    }
                    Console.WriteLine(strButton);
                    Vector2 vctStart = new Vector2(Screen.width / 2, Screen.height / 2);
                    Input.QueueTouch(new Touch { position = vctStart, phase = TouchPhase.Began });
                    Input.QueueTouch(new Touch { position = vctStart + vctDir * SWIPE_PIXELS / 2, phase = TouchPhase.Moved });
                    Input.QueueTouch(new Touch { position = vctStart + vctDir * SWIPE_PIXELS, phase = TouchPhase.Ended });
                    RunFrames(3);
                    continue;
                }
                if (strButton.Contains("="))
                {
                    // "Input=text": what the player types into the input of that name.
                    string[] arrTyped = strButton.Split(new[] { '=' }, 2);
                    NewBaseUI kInputUI;
                    GameObject kInput = FindOnScreen(arrTyped[0], out kInputUI);
                    if (kInput == null || kInput.GetComponent<UIInput>() == null)
                    {
                        return Fail("no input " + arrTyped[0] + " on screen");
                    }
                    Console.WriteLine("type: " + strButton);
                    kInput.GetComponent<UIInput>().value = arrTyped[1];
                    continue;
                }
                // A button not on screen yet, or on a UI that takes no taps yet (still playing its
                // opening), is waited for, as a player waits for the next page.
                GameObject kButton = null;
                NewBaseUI kUI = null;
                RunUntil(() => (kButton = FindOnScreen(strButton, out kUI)) != null && kUI.CanClick);
                if (kButton == null || !kUI.CanClick)
                {
                    return Fail("no button " + strButton + " to tap on screen");
                }
                Console.WriteLine("click: " + strButton);
                Call(() => kButton.SendMessage("OnClick"));
                RunFrames(FRAMES_AFTER_CLICK);
                string strProduct = SkyNetPhone.AnswerPendingPurchase();
                if (strProduct != null)
                {
                    Console.WriteLine("store: " + strProduct + " not paid");
                    RunFrames(FRAMES_AFTER_CLICK);
                }
                if (SkyNetPhone.AnswerPendingShare())
                {
                    Console.WriteLine("share: not shared");
                    RunFrames(FRAMES_AFTER_CLICK);
                }
            }
        }
        PrintScreen();
        PrintSaveChanges(dicSaveBefore, ReadSaves());
        if (kServer != null)
        {
            kServer.Dispose();
        }
        return 0;
    }

    /// <summary>
    /// What the player's input starts: an exception is printed and the frames go on, as in the engine.
    /// </summary>
    static void Call(Action kAction)
    {
        try
        {
            kAction();
        }
        catch (Exception ex)
        {
            Console.WriteLine("exception: " + ex.GetType().Name + ": " + ex.Message + " " + ex.StackTrace.Split('\n')[0].Trim());
        }
    }

    static bool RunUntil(Func<bool> bDone, int iFrameMilliseconds = 0)
    {
        for (int i = 0; i < MAX_FRAMES; i++)
        {
            if (bDone())
            {
                return true;
            }
            Engine.Frame();
            if (iFrameMilliseconds > 0)
            {
                System.Threading.Thread.Sleep(iFrameMilliseconds);
            }
        }
        return bDone();
    }

    static void RunFrames(int iCount)
    {
        for (int i = 0; i < iCount; i++)
        {
            Engine.Frame();
        }
    }

    /// <summary>
    /// The UIs on screen: the current page and the open pop-ups, the top one last.
    /// </summary>
    static List<NewBaseUI> OnScreen()
    {
        GameObject kRoot = GameObject.Find("UIRoot");
        if (kRoot == null)
        {
            return new List<NewBaseUI>();
        }
        return kRoot.GetComponentsInChildren<NewBaseUI>().Where(ui => ui.transform.parent == kRoot.transform).ToList();
    }

    /// <summary>
    /// The first active object of that name on the top UI that has one (kUI); "Name#2" takes the second.
    /// </summary>
    static GameObject FindOnScreen(string strName, out NewBaseUI kUI)
    {
        kUI = null;
        int iNth = 1;
        int iHash = strName.LastIndexOf('#');
        if (iHash > 0 && int.TryParse(strName.Substring(iHash + 1), out iNth))
        {
            strName = strName.Substring(0, iHash);
        }
        List<NewBaseUI> arrUI = OnScreen();
        for (int i = arrUI.Count - 1; i >= 0; i--)
        {
            List<Transform> arrFound = arrUI[i].GetComponentsInChildren<Transform>().Where(t => t.name == strName).ToList();
            if (arrFound.Count >= iNth)
            {
                kUI = arrUI[i];
                return arrFound[iNth - 1].gameObject;
            }
        }
        return null;
    }

    static void PrintScreen()
    {
        Console.WriteLine("current page: " + (UIManager.m_kCurrentPageUI == null ? "none" : UIManager.m_kCurrentPageUI.GetType().Name));
        if (ISingleton<GameController>.Instance.HasStartedGame)
        {
            GAME_MODE_TYPE eMode = ISingleton<GameController>.Instance.CurrentModeType;
            Console.WriteLine("run: " + eMode + (eMode == GAME_MODE_TYPE.Death ? " (" + DeathMode.mDeathType + ")" : string.Empty)
                + ", on " + RoadController.Instance.CurrentPlayerStayTrack.strRoadDataName
                + ", life " + PlayerController.Instance.CurLife + "/" + PlayerController.Instance.MaxLife);
        }
        foreach (NewBaseUI ui in OnScreen())
        {
            Console.WriteLine("== " + ui.GetType().Name);
            foreach (UILabel kLabel in ui.GetComponentsInChildren<UILabel>())
            {
                if (!string.IsNullOrEmpty(kLabel.text))
                {
                    Console.WriteLine("  label " + kLabel.name + ": " + kLabel.text.Replace("\n", " / "));
                }
            }
            foreach (UISlider kBar in ui.GetComponentsInChildren<UISlider>())
            {
                Console.WriteLine("  bar " + kBar.name + ": " + kBar.value);
            }
            foreach (UIGrid kGrid in ui.GetComponentsInChildren<UIGrid>())
            {
                List<Transform> arrChildren = kGrid.GetChildList();
                if (arrChildren.Count > 0)
                {
                    Console.WriteLine("  grid " + kGrid.name + ": " + string.Join(", ", arrChildren.Select(t => t.name)));
                }
            }
        }
    }

    static Dictionary<string, string> ReadSaves()
    {
        Dictionary<string, string> dic = new Dictionary<string, string>();
        foreach (string strFile in Directory.GetFiles(Application.persistentDataPath, "*.xml"))
        {
            dic[Path.GetFileName(strFile)] = File.ReadAllText(strFile);
        }
        return dic;
    }

    static void PrintSaveChanges(Dictionary<string, string> dicBefore, Dictionary<string, string> dicAfter)
    {
        foreach (KeyValuePair<string, string> pair in dicAfter)
        {
            string strBefore;
            dicBefore.TryGetValue(pair.Key, out strBefore);
            if (strBefore == pair.Value)
            {
                continue;
            }
            HashSet<string> setBefore = new HashSet<string>((strBefore ?? string.Empty).Split('\n').Select(s => s.Trim()));
            Console.WriteLine("save changed: " + pair.Key);
            foreach (string strLine in pair.Value.Split('\n').Select(s => s.Trim()).Where(s => s.Length > 0 && !setBefore.Contains(s)))
            {
                Console.WriteLine("  " + strLine);
            }
        }
    }

    static int Fail(string strWhy)
    {
        Console.WriteLine("stopped: " + strWhy);
        PrintScreen();
        return 1;
    }
}
