using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The towns of the main page, one StartSceneController a scene, in the order of the scene config.
/// Focusing a scene shows it and hides the others over FOCUS_TIME, during which m_bTweening is set;
/// m_kActOnTweenFinish runs once the focus has finished. Locked scenes are shown grey.
/// </summary>
public class StartSceneContainer : ISingleton<StartSceneContainer>
{
    public const float FOCUS_TIME = 0.5f;
    public const float LIGHTEN_TIME = 2f;

    [SerializeField]
    private StartSceneController[] m_arrScenes = new StartSceneController[0];

    [HideInInspector]
    public bool m_bTweening = false;

    public Action m_kActOnTweenFinish;

    /// <summary>
    /// The town follows the save from the start: the locked scenes grey, each building posed at its
    /// saved level, the selected scene focused.
    /// </summary>
    void Start()
    {
        UpdateSceneGrayState();
        for (int i = 0; i < m_arrScenes.Length && i < ConfigData.Instance.SceneConfigList.Count; i++)
        {
            Cfg_SceneConfig kCfg = ConfigData.Instance.SceneConfigList[i];
            for (int j = 0; j < kCfg.BuildingNameArray.Count; j++)
            {
                m_arrScenes[i].SetLevelUpAnimationState(j, SceneUtil.GetSceneLevel(kCfg.ID, j));
            }
        }
        Focus2Scene(GDM.getSaveAbleData<SceneUnlockSaveData>().CurrentSelectedSceneId);
    }

    StartSceneController GetSceneController(int iSceneId)
    {
        int iIndex = ConfigData.Instance.SceneConfigList.FindIndex(cfg => cfg.ID == iSceneId);
        if (iIndex < 0 || iIndex >= m_arrScenes.Length)
        {
            return null;
        }
        return m_arrScenes[iIndex];
    }

    public void Focus2Scene(int iSceneId)
    {
        StartSceneController kFocus = GetSceneController(iSceneId);
        for (int i = 0; i < m_arrScenes.Length; i++)
        {
            NGUITools.SetActive(m_arrScenes[i].gameObject, m_arrScenes[i] == kFocus);
        }
        StopCoroutine("FocusTween");
        StartCoroutine("FocusTween");
    }

    IEnumerator FocusTween()
    {
        m_bTweening = true;
        yield return new WaitForSeconds(FOCUS_TIME);
        m_bTweening = false;
        if (m_kActOnTweenFinish != null)
        {
            Action kAction = m_kActOnTweenFinish;
            m_kActOnTweenFinish = null;
            kAction();
        }
    }

    /// <summary>
    /// A scene just unlocked turns from grey to colour.
    /// </summary>
    public void LightenSceneColor(int iSceneId)
    {
        StartSceneController kScene = GetSceneController(iSceneId);
        if (kScene != null)
        {
            kScene.SetLightStateWithTime(LIGHTEN_TIME);
        }
    }

    public void UpdateSceneGrayState()
    {
        for (int i = 0; i < m_arrScenes.Length && i < ConfigData.Instance.SceneConfigList.Count; i++)
        {
            m_arrScenes[i].SetGrayState(!SceneUtil.IsSceneUnLocked(ConfigData.Instance.SceneConfigList[i].ID));
        }
    }

    /// <summary>
    /// The building at iIndex of the selected scene plays its level-up to its new level.
    /// </summary>
    public void PlayLevelUp(int iIndex)
    {
        int iSceneId = GDM.getSaveAbleData<SceneUnlockSaveData>().CurrentSelectedSceneId;
        StartSceneController kScene = GetSceneController(iSceneId);
        if (kScene != null)
        {
            kScene.PlayLevelUpAnimation(iIndex, SceneUtil.GetSceneLevel(iSceneId, iIndex));
        }
    }

    /// <summary>
    /// The gift box in the town shows while the main page's box gift can be bought, and not for the
    /// shop item iShopId just bought.
    /// </summary>
    public bool CheckPackageBox(int iShopId)
    {
        Cfg_ShopConfig kCfg = GiftBagMgr.Instance.ExistPopUpGiftPage(eGiftBagInWindows.MainPagePackageC);
        return !SkyNet.IsOperatorVersion() && kCfg != null && kCfg.ID != iShopId;
    }
}
