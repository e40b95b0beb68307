/*
 * Drives one building in the start scene. It poses the building's level animation for a given
 * level, and it runs the upgrade sequence: the player character strikes three hammer blows, the
 * building plays its level clip with effects, and the character cheers. The sequence is
 * event-driven. PlayLevelUpAnimation subscribes to the character model's hammer-finish and
 * cheer-finish events, and each hammer-finish calls OnHammerFinish, which fires the next strike
 * or, after the third, starts the building animation and the cheer. m_dLevel and iFireHammerIndex
 * carry the state between these callbacks.
 */
using System.Collections;
using UnityEngine;

public class StartSceneBuildController : MonoBehaviour
{
    [SerializeField] private EffectGenerator m_kBuildEffect;
    [SerializeField] private Animation m_kLevelUpAnimation;

    [SerializeField] private CustomArray[] m_arrHammerPos;
    [SerializeField] private Transform m_kCheerPos;
    [SerializeField] private Transform EffectPos;

    private int m_dLevel;
    private int iFireHammerIndex;

    void Awake()
    {
        // Ensures a StartSceneAniEventReceiver sits on the level-up animation's object before any
        // clip is played.
        var comp = NGUIUtils.GetOrAddComponent<StartSceneAniEventReceiver>(m_kLevelUpAnimation);
    }

    public void SetEffectShowState(bool bShow)
    {
        if (null != m_kBuildEffect)
        {
            // Only the effect's game object is toggled, and a missing generator is ignored.
            NGUITools.SetActive(m_kBuildEffect.gameObject, bShow);
        }
    }

    /// <summary>
    /// 播放建造特效
    /// </summary>
    public void PlayUpgradeEffect()
    {
        // The effect's lifetime comes from the duration EffectControl holds for this effect type.
        SingletonOnAwake<EffectControl>.Instance.CreateEffect((eEffectType.shengjijingyan_EF), EffectPos, SingletonOnAwake<EffectControl>.Instance.GetEffectLastTime(eEffectType.shengjijingyan_EF), new Vector3(), new Quaternion());
    }

    /// <summary>
    /// 设置升级动画的状态
    /// </summary>
    /// <param name="level">Level.</param>
    public void SetLevelUpAnimationState(int level)
    {
        string aniClipName = "Level" + level;
        string nextAniClipName = "Level" + (level + 1);
        // Shows the resting pose for a level without playing an upgrade. Level 5 has no next clip,
        // so its fallback freezes Level5 on its last frame, while any other level falls back to
        // the first frame of the next level's clip. For example, level 2 with no Level2Sample clip
        // shows frame 0 of Level3.
        if (5 == level)
        {
            if (null != m_kLevelUpAnimation.GetClip("Level5Sample"))
            {
                m_kLevelUpAnimation.Play("Level5Sample");
            }
            else
            {
                m_kLevelUpAnimation.Play("Level5");
                // Setting time to the clip length, then sampling and stopping, leaves the object
                // posed at the clip's final frame without the clip running on.
                m_kLevelUpAnimation["Level5"].time = m_kLevelUpAnimation["Level5"].clip.length;
                m_kLevelUpAnimation.Sample();
                m_kLevelUpAnimation.Stop();
            }
        }
        else
        {
            if (null != m_kLevelUpAnimation.GetClip(aniClipName + "Sample"))
            {
                m_kLevelUpAnimation.Play(aniClipName + "Sample");
            }
            else
            {
                m_kLevelUpAnimation.Play(nextAniClipName);
                // Time 0 with Sample and Stop freezes the next level's clip on its first frame,
                // the state before that upgrade begins.
                m_kLevelUpAnimation[nextAniClipName].time = 0.0f;
                m_kLevelUpAnimation.Sample();
                m_kLevelUpAnimation.Stop();
            }
        }

        if (null != m_kBuildEffect)
        {
            // Forcing creation first gives EfectTran an object whose MagicTowerEffectController
            // can be told the level.
            m_kBuildEffect.ForceCreateEffect();
            m_kBuildEffect.EfectTran.GetComponent<MagicTowerEffectController>().UpdateLevel(level);
        }
    }

    /// <summary>
    /// 播放升级动画
    /// </summary>
    /// <param name="level">Level.</param>
    public void PlayLevelUpAnimation(int level)
    {
        //自动打锤子
        m_dLevel = level;
        // Removing before adding keeps a single subscription when the sequence is started again,
        // so one finished strike does not trigger two follow-ups.
        PlayerController.Instance.mCharacterAnimModel.mChacheModelGo.m_kOnHammerFinish -= OnHammerFinish;
        PlayerController.Instance.mCharacterAnimModel.mChacheModelGo.m_kOnHammerFinish += OnHammerFinish;
        PlayerController.Instance.mCharacterAnimModel.mChacheModelGo.m_kOnHammerCheerFinish -= OnHammerCheerFinish;
        PlayerController.Instance.mCharacterAnimModel.mChacheModelGo.m_kOnHammerCheerFinish += OnHammerCheerFinish;
        // Counts strikes already fired, and OnHammerFinish compares it against 3.
        iFireHammerIndex = 0;
        FireHammerAction();
    }

    /// <summary>
    /// 胜利欢呼完成回调
    /// </summary>
    void OnHammerCheerFinish()
    {
        // 还原角色
        PlayerController.Instance.mCharacterAnimModel.SetHammerState(false);
        PlayerController.Instance.SetShadowState(true);
        PlayerController.Instance.InitIdlePlayer();
        // Detaches strike handling, so later hammer-finish events from the character do not fire
        // more strikes for this building.
        PlayerController.Instance.mCharacterAnimModel.mChacheModelGo.m_kOnHammerFinish -= OnHammerFinish;
    }

    /// <summary>
    /// 一次锤子打下回调
    /// </summary>
    void OnHammerFinish()
    {
        // Each FireHammerAction raises iFireHammerIndex, so strikes run at indices 0, 1 and 2.
        // When the third finishes, the index is 3, so the building clip starts and the character
        // moves to cheer.
        if (iFireHammerIndex < 3)
        {
            FireHammerAction();
        }
        else
        {
            PlayBuildLevelUpAnimation(m_dLevel);
            OnLevelUpAniEnd();
        }
    }

    /// <summary>
    /// 赋值锤子位置，打锤子
    /// </summary>
    void FireHammerAction()
    {
        // The level picks the row of hammer spots (level 1 uses m_arrHammerPos[0]) and the strike
        // index picks the spot within it. So level must be at least 1 and each row needs at least
        // three transforms.
        var charPos = PlayerController.Instance.mTranSelf;
        // 变更位置
        charPos.position = m_arrHammerPos[m_dLevel - 1][iFireHammerIndex].position;
        // 角色朝向
        charPos.rotation = m_arrHammerPos[m_dLevel - 1][iFireHammerIndex].rotation;
        // 切换动画状态
        PlayerController.Instance.mCharacterAnimModel.SetHammerState(true);
        // 关闭影子
        PlayerController.Instance.SetShadowState(false);
        // 落锤动作
        PlayerController.Instance.mCharacterAnimModel.SetFloat(CHARACTER_ANIMATOR_PARAMETER.HammerThresholds, 0f);
        // 行动 -- 打锤子
        PlayerController.Instance.mCharacterAnimModel.SetTrigger(CHARACTER_ANIMATOR_PARAMETER.THammer);
        // Advanced after the trigger, so the next hammer-finish callback sees how many strikes
        // have been fired.
        iFireHammerIndex++;
        // 设置动作退出条件
        PlayerController.Instance.mCharacterAnimModel.SetBool(CHARACTER_ANIMATOR_PARAMETER.BHammer2Exit, false);
    }

    /// <summary>
    /// 播放建造动画
    /// </summary>
    /// <param name="level">Level.</param>
    private void PlayBuildLevelUpAnimation(int level)
    {
        string aniClipName = "Level" + level;
        // Plays the upgrade clip and queues its Sample clip after it, so the building settles into
        // its resting state. Without an upgrade clip the Sample clip plays directly, and with
        // neither clip nothing plays.
        if (null != m_kLevelUpAnimation.GetClip(aniClipName))
        {
            m_kLevelUpAnimation.Play(aniClipName);
            SkyNet.SkyNetDebugLog("PlayLevelAni : " + aniClipName);
            if (null != m_kLevelUpAnimation.GetClip(aniClipName + "Sample"))
            {
                SkyNet.SkyNetDebugLog("PlaySampleAni : " + aniClipName + "Sample");
                m_kLevelUpAnimation.PlayQueued(aniClipName + "Sample");
            }
        }
        else
        {
            if (null != m_kLevelUpAnimation.GetClip(aniClipName + "Sample"))
            {
                m_kLevelUpAnimation.Play(aniClipName + "Sample");
            }
        }

        if (m_kBuildEffect != null)
        {
            // The gem effect spawns on the build effect's transform, and the tower effect is moved
            // to the new level.
            SingletonOnAwake<EffectControl>.Instance.CreateEffect(eEffectType.baoshishengji_EF, m_kBuildEffect.transform, SingletonOnAwake<EffectControl>.Instance.GetEffectLastTime(eEffectType.baoshishengji_EF), new Vector3(), new Quaternion());
            m_kBuildEffect.EfectTran.GetComponent<MagicTowerEffectController>().UpdateLevel(level);
        }

        StartCoroutine(WaitToPlayEffect());
    }

    IEnumerator WaitToPlayEffect()
    {
        // The upgrade effect appears 1 s after the building clip starts, and the UI success effect
        // 0.2 s after that, 1.2 s in total.
        yield return new WaitForSeconds(1.0f);
        PlayUpgradeEffect();

        yield return new WaitForSeconds(0.2f);
        UIManager.Get<UpgradeBuildingPage>(UIPage.UpgradeBuildingPage).onStartPlayBuildSuccessEffect(EffectPos);
    }

    // 升级结束
    public void OnLevelUpAniEnd()
    {
        // 变更位置
        var charPos = PlayerController.Instance.mTranSelf;
        // Moves the character to the cheer spot; the end of the cheer is reported through
        // m_kOnHammerCheerFinish, which OnHammerCheerFinish handles.
        charPos.position = m_kCheerPos.position;
        // 角色朝向
        charPos.rotation = m_kCheerPos.rotation;
        // 切换动画状态
        PlayerController.Instance.mCharacterAnimModel.SetHammerState(true);
        PlayerController.Instance.SetShadowState(false);
        // Reuses the hammer trigger with HammerThresholds 1 instead of the 0 a strike uses, so the
        // character cheers instead of striking.
        PlayerController.Instance.mCharacterAnimModel.SetFloat(CHARACTER_ANIMATOR_PARAMETER.HammerThresholds, 1f);
        PlayerController.Instance.mCharacterAnimModel.SetTrigger(CHARACTER_ANIMATOR_PARAMETER.THammer);
    }
}
