/*
 * Upgrade page with four BuildingItem slots cloned from a hidden template into a grid. Open hides
 * the score panel, plays a sound, binds each slot to the current scene config and refreshes it,
 * then runs the slots' guide check once the base open completes. BuildingItem dispatches HIDE and
 * SHOW events around its upgrade animation. HideScreen locks UI events, plays the page's close
 * tweens and brings back the score panel. ShowScreen reverses this and refreshes the slots.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UpgradeBuildingPage : UpgradeBuildingPageDetail
{
    private Dictionary<int, BuildingItem> BuildingItemDic = new Dictionary<int, BuildingItem>();

    public Cfg_SceneConfig curSceneConfig;

    public override int BaseUISettingState
    {
        get
        {
            return BASE_UI_SETTING_STATE.ShowTopShopUI | BASE_UI_SETTING_STATE.ShowMainScoreUI;
        }
    }
    public override void Init()
    {
        base.Init();
        BuildingItemDic.Clear();
        UIWidget_BuildingItem.gameObject.SetActive(false);
        // Keys 0 to 3 match the building index that BuildingItem.Init checks against the scene
        // config, and slots without a building hide themselves.
        for (int i = 0; i < 4; i++)
        {
            GameObject tmpObj = NGUIUtils.AddChild(UIGrid_Grid.gameObject, UIWidget_BuildingItem.gameObject);
            tmpObj.name = "BuildItem" + i;
            BuildingItem tmpItem = tmpObj.GetComponent<BuildingItem>();
            BuildingItemDic.Add(i, tmpItem);
        }
        UIGrid_Grid.Reposition();

        EventDispatcher.GameWorld.Regist("HIDE_UPGRADE_BUILDING_SCREEN", HideScreen);
        EventDispatcher.GameWorld.Regist("SHOW_UPGRADE_BUILDING_SCREEN", ShowScreen);
    }

    public override void Open(bool bShowOpenAnimation, Action kOnOpenSuccess)
    {
        //先让分数界面消失
        NGUITools.SetActive(m_kScorePanel.gameObject, false);
        SingletonOnAwake<AudioManager>.Instance.PlayGameEffectsMusic(Sound.sound_12_01, false, 1.5f, 1, false, null, AudioRolloffMode.Linear);
        InitScreenItems();
        UpdateScreen();
        base.Open(bShowOpenAnimation, delegate()
        {
            // Guide checks run after the open animation, so the guide coroutine's wait begins once
            // the page is shown.
            if (kOnOpenSuccess != null)
                kOnOpenSuccess();
            InitScreenItemScueess();
        });
    }

    object HideScreen(params object[] objs)
    {
        for (int i = 0; i < 4; i++)
        {
            // With the colliders off, no new upgrade click can start during the animation.
            BuildingItemDic[i].DisableCollider();
        }

        //禁止UI事件
        m_bStopUIEvent = true;
        // Close tweens restart from the beginning, and default-type tweens play in reverse. The
        // score panel's top tween is skipped because the callback below drives it.
        for (int i = 0; i < tweens.Length; i++)
        {
            UITweener t = tweens[i];
            if (t.tweenType == UITweener.TweenType.Close)
            {
                t.ResetToBeginning();
                t.PlayForward(false);
                continue;
            }
            if (t.tweenType == default(UITweener.TweenType))
            {
                if (t.Equals(m_kScorePanel.TweenPosition_TopParent))
                {
                    continue;
                }
                t.PlayReverse();
            }
        }

        // The callback given to pTween.To with TweenCloseDelay brings back the score panel, slides
        // its top in and tells it the upgrade succeeded.
        StartCoroutine(pTween.To(TweenCloseDelay, null, delegate {
            //恢复ScorePanel
            NGUITools.SetActive(m_kScorePanel.gameObject, true);
            m_kScorePanel.TweenPosition_TopParent.ResetToBeginning();
            m_kScorePanel.TweenPosition_TopParent.PlayForward(false);

            m_kScorePanel.OnUpgradeBuildingSuccess();
        }, false));

        return null;
    }

    object ShowScreen(params object[] objs)
    {
        //播放升级动效后，恢复建筑选择界面的左右事件
        InitScreenItemScueess();
        for (int i = 0; i < 4; i++)
        {
            BuildingItemDic[i].EnableCollider();
        }

        // Sampling at 1.0 and then playing in reverse slides the score panel's top out from its
        // end pose. After that tween's duration the panel hides, the page's open and default
        // tweens replay, and UI events unlock.
        float dItemDuration = m_kScorePanel.TweenPosition_TopParent.duration;
        m_kScorePanel.TweenPosition_TopParent.Sample(1.0f, false);
        m_kScorePanel.TweenPosition_TopParent.PlayReverse();

        UpdateScreen();
        StartCoroutine(pTween.To(dItemDuration, null, delegate {
            NGUITools.SetActive(m_kScorePanel.gameObject, false);
            for (int i = 0; i < tweens.Length; i++)
            {
                UITweener t = tweens[i];
                if (t.tweenType != UITweener.TweenType.Open && t.tweenType != default(UITweener.TweenType))
                    continue;
                if (t.Equals(m_kScorePanel.TweenPosition_TopParent))
                    continue;

                t.ResetToBeginning();
                t.PlayForward(false);
                
            }
            m_bStopUIEvent = false;
        }, false));

        return null;
    }

    //由建筑开始播放升级成功的效果
    public void onStartPlayBuildSuccessEffect(Transform from)
    {
        m_kScorePanel.onStartPlayBuildSuccessEffect(from);
    }

    void InitScreenItems()
    {
        //找到当前选择的场景的表
        ConfigData.Instance.SceneConfigDic.TryGetValue(GDM.getSaveAbleData<SceneUnlockSaveData>().CurrentSelectedSceneId, out curSceneConfig);
        // With no config for the selected scene the slots are not re-bound, but Open still
        // refreshes them.
        if (curSceneConfig != null)
        {
            for (int i = 0; i < 4; i++)
            {
                BuildingItemDic[i].Init(curSceneConfig, i);
            }
        }
    }

    void InitScreenItemScueess()
    {
        for (int index = 0; index < 4; index++)
        {
            BuildingItemDic[index].InitSuccess();
        }
    }

    void UpdateScreen()
    {
        for (int index = 0; index < 4; index++)
        {
            BuildingItemDic[index].UpdateScreen();
        }
    }

    public override void OnShopTopBackButtonClick()
    {
        base.OnShopTopBackButtonClick();
        
        // CanClick gates the return to the main page after the base back-button handling.
        if (CanClick)
        {
            UIManager.Open(UIPage.MainPage);
        }
    }

    public override void OnEscape()
    {
        // Escape returns to the main page when this page is not active or the house guide is done,
        // and only if CanClick. During the house guide on the active page it is ignored.
        if (!UIManager.IsPageActive(UIPage.UpgradeBuildingPage) || NewGuideSaveData.HasExcutedBuildHouseGuide)
        {
            if (CanClick)
            {
                UIManager.Open(UIPage.MainPage); 
            }
        }
    }
}
