using UnityEngine;

/// <summary>
/// The main page's view of a locked scene: the unlock condition, every building of the scene named
/// by the locked scene's UnLockValue at the top level, with how many of them are there. The view
/// opens with a scale animation; while it plays MainPage ignores its scene arrows (bInOpenAnim).
/// </summary>
public class LockedMainPage : BaseSubUI
{
    /// <summary>
    /// The top building level; SceneUtil.IsMaxLevel counts a building as done from this level.
    /// </summary>
    private const int MAX_BUILDING_LEVEL = 5;

    [SerializeField]
    private UILabel m_kUnlockTipsLabel;

    [SerializeField]
    private UILabel m_kProgressLabel;

    [SerializeField]
    private TweenScale m_kOpenTween;

    public bool bInOpenAnim = false;

    public void InitEvent()
    {
        m_kOpenTween.AddOnFinished(OnOpenAnimFinished);
    }

    public void Open(int iSceneId)
    {
        int iNeedSceneId = Cfg_SceneConfig.GetSceneConfigById(iSceneId).UnLockValue;
        Cfg_SceneConfig kNeedSceneConfig = Cfg_SceneConfig.GetSceneConfigById(iNeedSceneId);

        int iBuildingCount = kNeedSceneConfig.BuildingNameArray.Count;
        int iMaxLevelCount = 0;
        for (int i = 0; i < iBuildingCount; ++i)
        {
            if (SceneUtil.GetSceneLevel(iNeedSceneId, i) >= MAX_BUILDING_LEVEL)
            {
                ++iMaxLevelCount;
            }
        }

        m_kUnlockTipsLabel.text = "上一场景的建筑全部升到满级即可解锁";
        m_kProgressLabel.text = iMaxLevelCount + "/" + iBuildingCount;

        bInOpenAnim = true;
        m_kOpenTween.ResetToBeginning();
        m_kOpenTween.PlayForward();
    }

    private void OnOpenAnimFinished()
    {
        bInOpenAnim = false;
    }

    public void OnClose()
    {
        bInOpenAnim = false;
    }
}
