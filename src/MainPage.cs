/*
 * Runs the main page, which shows each scene through either the unlocked or the locked sub-page
 * depending on whether that scene is unlocked. Show picks the scene, falling back to the saved
 * selection when given 0, applies the saved audio settings and starts a repeating recharge-award
 * check that Close cancels. The arrows step through the configured scene list by index and refocus
 * the scene container. UpdateUIByScene records the current scene, toggles the sub-pages, arrows
 * and score panel, and saves the choice when the scene is unlocked. Game-world events refocus
 * scenes and refresh the warning markers.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class MainPage : BasePageUI
{
    [SerializeField]
    private LockedMainPage LockedMainPage;
    [SerializeField]
    private UnLockedMainPage UnLockedMainPage;
    [SerializeField]
    private UISprite UISprite_LeftArrow;
    [SerializeField]
    private UISprite UISprite_RightArrow;


    /// <summary>
    /// Static, so the current scene id is shared across instances and read by CheckPushGift and the
    /// arrow handlers; within this class only UpdateUIByScene writes it.
    /// </summary>
    public static int m_iCurrentSceneId;
    List<GameObject> pvpBtns = new List<GameObject>();

    #region override

    public override void Init()
    {
        base.Init();

        AddUIClickEvent(UISprite_LeftArrow.gameObject, OnClickLeftArrow);
        AddUIClickEvent(UISprite_RightArrow.gameObject, OnClickRightArrow);

        EventDispatcher.GameWorld.Regist("START_UNLOCK_SCENE_ANIM", OnStartUnlockSceneAnim);
        EventDispatcher.GameWorld.Regist("UPDATE_ITEM", OnUpdateItem);

        UnLockedMainPage.InitEvent();
        LockedMainPage.InitEvent();
    }

    public void RefreshFlashSale()
    {
        UnLockedMainPage.SetFlashSaleIcon();
    }

    public override int BaseUISettingState
    {
        get
        {
            return BASE_UI_SETTING_STATE.UseBoxCollider |
                BASE_UI_SETTING_STATE.ShowMainScoreUI;
        }
    }

    public override void Open(bool bShowOpenAnimation, Action kOnOpenSuccess)
    {
        NGUITools.SetActive(gameObject, true);
        // The show-order queue starts only outside the new-player guide.
        if (false == NewGuideSaveData.IsInNewGuild)
        {
            UIShowOrderManager.Instance.StartShow();
        }

        // Passing 0 falls back to the saved selected scene, so the page reopens on the last
        // unlocked scene the player chose.
        Show(0);
        base.Open(bShowOpenAnimation, kOnOpenSuccess);

        //_: 在主页面的时候才打开
        if (SkyNet.isSocialSDKSupported() && ServerConfig.GetConfig(ServerConfigType.Social).Equals("true")){
            SkyNet.ShowEntrance();
            SkyNet.SetEntranceShowFlag(true);
        }
    }

    public void CheckPushGift(int iShopId)
    {
        // Push gifts go only through the unlocked sub-page, so the call does nothing while the
        // current scene is locked.
        bool bIsSceneUnlock = SceneUtil.IsSceneUnLocked(m_iCurrentSceneId);
        if (bIsSceneUnlock)
        {
            UnLockedMainPage.CheckPushGift(iShopId);
        }
    }

    public void Show(int iSceneId = 0)
    {
        PlayerController.Instance.ShowWarning(true);
        NewGamePet.Instance.ShowWarning(true);

        if (iSceneId == 0)
        {
            iSceneId = GDM.getSaveAbleData<SceneUnlockSaveData>().CurrentSelectedSceneId;
        }
        UpdateUIByScene(iSceneId);

        SingletonOnAwake<AudioManager>.Instance.SetMusicState( SoundType.GameEffectsMusic, GDM.getSaveAbleData<GameData>().isOpenGameEffectsMusic);
        SingletonOnAwake<AudioManager>.Instance.SetMusicState( SoundType.BackgroundMusic, GDM.getSaveAbleData<GameData>().isOpenBackgroundMusic);

        PlayerController.Instance.InitModel();
        // Runs CheckRechargeAward immediately and then every 15 seconds until Close calls
        // CancelInvoke.
        InvokeRepeating("CheckRechargeAward", 0, 15f);
    }



    private void CheckRechargeAward()
    {
        RechargeAwardManager.CheckRechargeAward(); 
    }

    public override void Close(bool bShowCloseAnimation, Action kOnCloseSuccess)
    {
        // With no arguments, CancelInvoke stops every pending Invoke on this behaviour, including
        // the recharge-award repeat.
        CancelInvoke();

        // Sub-page cleanup, the caller's callback and hiding the warning markers run only after
        // the base close completes, in that order.
        base.Close(bShowCloseAnimation, () =>
        {
            UnLockedMainPage.OnClose();
            LockedMainPage.OnClose();

            if (null != kOnCloseSuccess)
            {
                kOnCloseSuccess();
            }

            PlayerController.Instance.ShowWarning(false);
            NewGamePet.Instance.ShowWarning(false);
        });

        if (SkyNet.isSocialSDKSupported() && ServerConfig.GetConfig(ServerConfigType.Social).Equals("true"))
        {
            SkyNet.SetEntranceShowFlag(false);
        }
    }

    void OnClickLeftArrow()
    {
        // Scene switching is ignored while the locked page plays its opening animation.
        if (LockedMainPage.bInOpenAnim)
        {
            return;
        }

        int iIndex = SceneUtil.GetIndex(m_iCurrentSceneId);

        // UpdateUIByScene hides the left arrow when the index is 0, so this step back starts from
        // index 1 or higher.
        --iIndex;

        UpdateUIByScene(ConfigData.Instance.SceneConfigList[iIndex].ID);
        StartSceneContainer.Instance.Focus2Scene(m_iCurrentSceneId);
        DsTrack.Click(DlogSceneName.MainPage, DlogButtonName.SwitchSceneButton, string.Empty);
    }

    void OnClickRightArrow()
    {
        if (LockedMainPage.bInOpenAnim)
        {
            return;
        }

        int iIndex = SceneUtil.GetIndex(m_iCurrentSceneId);

        ++iIndex;

        // Past the last configured scene no switch happens; instead a random message is shown in a
        // yes-only dialog. Example: with 3 scenes and the current one at index 2, iIndex becomes
        // 3, which equals Count.
        if (iIndex >= ConfigData.Instance.SceneConfigList.Count)
        {
            string content = "施工人员还在拼命建设新场景中，敬请期待呦~";
            // The int overload of Random.Range excludes the upper bound, so num runs from 0 to 5
            // and every case is reachable; the initial value matches case 0.
            ushort num = (ushort)UnityEngine.Random.Range(0, 6);
            switch (num)
            {
                case 0:
                    content = "施工人员还在拼命建设新场景中，敬请期待呦~";
                    break;
                case 1:
                    content = "建设场景的水泥匠正在刮胡子，请给他一些时间";
                    break;
                case 2:
                    content = "美术姐姐正在熬夜赶制新场景中……";
                    break;
                case 3:
                    content = " 程序猿正在死命搭建新场景中……";
                    break;
                case 4:
                    content = "道路建设者正在铺建公路……";
                    break;
                case 5:
                    content = "规划局正在规划场景架构中……";
                    break;
            }
            DialogPage.Show(DialogState.Yes, content, "提示", null);
            return;
        }
        UpdateUIByScene(ConfigData.Instance.SceneConfigList[iIndex].ID);
        StartSceneContainer.Instance.Focus2Scene(m_iCurrentSceneId);
        DsTrack.Click(DlogSceneName.MainPage, DlogButtonName.SwitchSceneButton, string.Empty);
    }

    #endregion

    void UpdateUIByScene(int iSceneId)
    {
        m_iCurrentSceneId = iSceneId;

        bool bIsSceneUnlock = SceneUtil.IsSceneUnLocked(iSceneId);

        NGUITools.SetActive(UnLockedMainPage.gameObject, bIsSceneUnlock);
        NGUITools.SetActive(LockedMainPage.gameObject, !bIsSceneUnlock);
        // The score panel and warning markers are hidden first and turned back on only for an
        // unlocked scene outside a new game.
        NGUITools.SetActive(m_kScorePanel.gameObject, false);

        PlayerController.Instance.ShowWarning(false);
        NewGamePet.Instance.ShowWarning(false);

        int iIndex = SceneUtil.GetIndex(iSceneId);

        // Both arrows stay hidden during a new game. The left one also hides on the first scene,
        // while the right one stays visible on the last scene so a click can still show the
        // message.
        NGUITools.SetActive(UISprite_LeftArrow.gameObject, !NewGuideSaveData.IsNewGame && (iIndex != 0));
        NGUITools.SetActive(UISprite_RightArrow.gameObject, !NewGuideSaveData.IsNewGame);

        if (bIsSceneUnlock)
        {
            // Only unlocked scenes are saved as the selection, so browsing locked scenes never
            // changes where Show(0) returns.
            GDM.getSaveAbleData<SceneUnlockSaveData>().CurrentSelectedSceneId = m_iCurrentSceneId;
            GDM.Save(SAVE_DATA_TYPE.SceneUnlockSaveData);

            UnLockedMainPage.Open();

            if (!NewGuideSaveData.IsNewGame)
            {
                NGUITools.SetActive(m_kScorePanel.gameObject, true);

                PlayerController.Instance.ShowWarning(true);
                NewGamePet.Instance.ShowWarning(true);
            }
        }
        else
        {
            LockedMainPage.Open(m_iCurrentSceneId);
        }
    }

    object OnUpdateItem(params object[] objs)
    {
        // Item updates refresh the warning markers only while the main page is active.
        if (UIManager.IsPageActive(global::UIPage.MainPage))
        {
            PlayerController.Instance.ShowWarning(true);
            NewGamePet.Instance.ShowWarning(true);
        }
        return null;
    }

    object OnStartUnlockSceneAnim(params object[] objs)
    {
        // Expects the scene id boxed as an int in the first argument; any other type makes the
        // cast throw.
        int iSceneId = (int)objs[0];
        StartSceneContainer.Instance.Focus2Scene(iSceneId);
        StartSceneContainer.Instance.LightenSceneColor(iSceneId);

        return null;
    }

    public override void OnEscape()
    {
        base.OnEscape();

        // When SkyNet is enabled, its own exit prompt replaces the quit dialog.
        if (SkyNet.IsEnabled())
        {
            SkyNet.ShowExit();
            return;
        }

        DialogPage.Show(DialogState.Yes | DialogState.No,
            "是否确定退出游戏？", "提示", (obj) =>
            {
                // Quitting runs only when the dialog callback receives true.
                if (obj)
                {
                    Application.Quit();

                    GC.Collect();
                }
            });
    }
}
