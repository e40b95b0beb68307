/*
 * Controls the 3D mystery box model: it chooses which box mesh shows, plays and samples its named
 * animation clips, and toggles the key, saw, spark, light and energy ball extras. Awake caches the
 * Animation component and the key and saw materials. It then attaches animation events to the key,
 * saw and fall-down clips, so that during playback Unity calls public methods here by name:
 * TweenShowKey, TweenHideKey, PlayKeyTurnSound, ShowHuoHuaEffect and ShowBoxFog. PlayAnimation
 * decides from the clip name which extras appear, and the tween methods fade the key and saw
 * through the _TintColor alpha of their materials.
 */
using UnityEngine;

/// <summary>
/// 宝箱控制脚本
/// </summary>
public class MysteryBoxController : MonoBehaviour
{
    #region Event
    /// <summary>
    /// 银箱子打开动画
    /// </summary>
    public static string SilverOpeningAni = "SilverOpening";

    /// <summary>
    /// 金箱子打开动画
    /// </summary>
    public static string GoldenOpenAni = "GoldenOpen";

    /// <summary>
    /// 落箱动画
    /// </summary>
    public static string FallDownAni = "FallDown";

    /// <summary>
    /// 银宝箱动画
    /// </summary>
    public static string SilverKeyOpenAni = "SilverKeyOpen";

    /// <summary>
    /// 呼吸动画
    /// </summary>
    public static string BreatheAni = "Breathe";

    /// <summary>
    /// 电击震动
    /// </summary>
    public static string DianJiZhenDongAni = "DianJiZhenDong";
    #endregion

    #region Prefab
    // 免费宝箱
    [SerializeField]
    private SkinnedMeshRenderer mFreeBoxMesh;

    // 银宝箱
    [SerializeField]
    private SkinnedMeshRenderer mSilverBoxMesh;

    // 金宝箱
    [SerializeField]
    private SkinnedMeshRenderer mGoldenBoxMesh;

    // 宝箱上的钥匙模型
    [SerializeField]
    private SkinnedMeshRenderer mKeyMesh;

    // 电锯模型
    [SerializeField]
    private SkinnedMeshRenderer mSawMesh;

    // 火花
    [SerializeField]
    private EffectGenerator m_kHuoHuaEffect;

    // 洗出宝箱纹理
    [SerializeField]
    private Material m_kNormalSilverBoxMaterial;

    // 洗出宝箱的提升继承
    [SerializeField]
    private Material m_kDisableSilverBoxMaterial;

    // 用于挂载动态实例化能量球的挂载点
    [SerializeField]
    private Transform[] m_arrEnergyBallRoots;

    // 宝箱表面光特效
    [SerializeField]
    private EffectGenerator m_kBoxLightEffect;
    #endregion

    /// <summary>
    /// 动态实例化能量球
    /// </summary>
    private Transform[] m_arrEnergyBalls;

    /// <summary>
    /// 电锯材质球实例
    /// </summary>
    private Material m_kSawMaterial;

    /// <summary>
    /// 钥匙材质球
    /// </summary>
    private Material m_kKeyMaterial;

    /// <summary>
    /// 宝箱动画
    /// </summary>
    private Animation m_kAnimation;

    /// <summary>
    /// 开始的时候获得材质球
    /// </summary>
    private void Awake()
    {
        m_kAnimation = GetComponent<Animation>();

        // sharedMaterial is the renderer's material asset, so tint changes made through these
        // fields apply to every renderer that shares it.
        m_kSawMaterial = mSawMesh.sharedMaterial;
        m_kKeyMaterial = mKeyMesh.sharedMaterial;

        // One set of key events serves both key clips: fade the key in at 0 s, play the turn sound
        // at 0.875 s, and fade it out at 1.5 s (0.5 + 0.5 + 0.5).
        AnimationEvent event_0 = new AnimationEvent();
        event_0.functionName = "TweenShowKey";
        event_0.time = 0f;

        AnimationEvent event_1 = new AnimationEvent();
        event_1.functionName = "TweenHideKey";
        event_1.time = 0.5f + 0.5f + 0.5f;

        AnimationEvent event_2 = new AnimationEvent();
        event_2.functionName = "PlayKeyTurnSound";
        event_2.time = 0.875f;

        AnimationClip kAnimationClip = m_kAnimation.GetClip(GoldenOpenAni);
        if(kAnimationClip != null)
        {
            // Events are added only when the clip has none. AddEvent changes the clip itself,
            // which later Awakes see, so this keeps them from being added twice. A clip that
            // already carries events gets none of these.
            if(kAnimationClip.events == null || kAnimationClip.events.Length == 0)
            {
                kAnimationClip.AddEvent(event_0);
                kAnimationClip.AddEvent(event_1);
                kAnimationClip.AddEvent(event_2);
            }
        }

        // The silver key clip gets the same three events as the golden one.
        kAnimationClip = m_kAnimation.GetClip(SilverKeyOpenAni);
        if (kAnimationClip != null)
        {
            if (kAnimationClip.events == null || kAnimationClip.events.Length == 0)
            {
                kAnimationClip.AddEvent(event_0);
                kAnimationClip.AddEvent(event_1);
                kAnimationClip.AddEvent(event_2);
            }
        }

        // 初始化添加Event
        AnimationEvent event_ShowHuoHua = new AnimationEvent();
        // Sparks start 0.01 s into the saw opening clip; HideSawAndEffect turns them off again.
        event_ShowHuoHua.functionName = "ShowHuoHuaEffect";
        event_ShowHuoHua.time = 0.01f;

        kAnimationClip = m_kAnimation.GetClip(SilverOpeningAni);
        if (kAnimationClip != null)
        {
            if (kAnimationClip.events == null || kAnimationClip.events.Length == 0)
            {
                kAnimationClip.AddEvent(event_ShowHuoHua);
            }
        }

        // 显示动画落下撞击之后的雾
        AnimationEvent event_ShowBoxFog = new AnimationEvent();
        // The fog effect fires 0.25 s into each of the three fall-down clips.
        event_ShowBoxFog.functionName = "ShowBoxFog";
        event_ShowBoxFog.time = 0.25f;

        // The clip name is the enum name plus FallDownAni, here "FreeFallDown"; a missing clip is
        // skipped.
        kAnimationClip = m_kAnimation.GetClip(BOX_TYPE.Free.ToString() + FallDownAni);
        if(kAnimationClip != null)
        {
            if(kAnimationClip.events == null || kAnimationClip.events.Length == 0)
            {
                kAnimationClip.AddEvent(event_ShowBoxFog);
            }
        }

        kAnimationClip = m_kAnimation.GetClip(BOX_TYPE.Silver.ToString() + FallDownAni);
        if (kAnimationClip != null)
        {
            if (kAnimationClip.events == null || kAnimationClip.events.Length == 0)
            {
                kAnimationClip.AddEvent(event_ShowBoxFog);
            }
        }

        kAnimationClip = m_kAnimation.GetClip(BOX_TYPE.Golden.ToString() + FallDownAni);
        if (kAnimationClip != null)
        {
            if (kAnimationClip.events == null || kAnimationClip.events.Length == 0)
            {
                kAnimationClip.AddEvent(event_ShowBoxFog);
            }
        }
    }

    /// <summary>
    /// 设置箱子的类型
    /// </summary>
    public void setBoxType(BOX_TYPE t, bool bUseCurrencySkip)
    {
        // Only the mesh matching t stays active, and every extra starts hidden, so a reused box
        // shows no leftover key, saw, spark or light.
        NGUITools.SetActive(mFreeBoxMesh.gameObject, t == BOX_TYPE.Free);
        NGUITools.SetActive(mSilverBoxMesh.gameObject, t == BOX_TYPE.Silver);
        NGUITools.SetActive(mGoldenBoxMesh.gameObject, t == BOX_TYPE.Golden);
        NGUITools.SetActive(mKeyMesh.gameObject, false);
        NGUITools.SetActive(mSawMesh.gameObject, false);
        NGUITools.SetActive(m_kHuoHuaEffect.gameObject, false);
        NGUITools.SetActive(m_kBoxLightEffect.gameObject, false);
    }

    /// <summary>
    /// 加速动画
    /// </summary>
    public void SpeedUpAnimationClip(string aniName)
    {
        // 先保存动画之前的速率
        float oldSpeed = m_kAnimation[aniName].speed;

        // Speed doubles from its current value, so two calls on one clip give 4x until
        // PlayAnimation resets it to 1.
        m_kAnimation[aniName].speed = 2 * oldSpeed;
    }

    /// <summary>
    /// 停止动画
    /// </summary>
    public void StopAnimation()
    {
        m_kAnimation.Stop();
    }

    /// <summary>
    /// 播放动画
    /// </summary>
    public void PlayAnimation(string aniName)
    {
        // Resetting speed before playing undoes any earlier SpeedUpAnimationClip.
        m_kAnimation[aniName].speed = 1;
        m_kAnimation.Play(aniName);

        // Extras follow the clip name: the saw appears only for the saw opening, the key for
        // either key opening, and the surface light only for Breathe. Any other clip hides all
        // three.
        NGUITools.SetActive(mSawMesh.gameObject, aniName == SilverOpeningAni); // 电锯开始
        NGUITools.SetActive(mKeyMesh.gameObject, aniName == GoldenOpenAni || aniName == SilverKeyOpenAni);// 钥匙开始
        NGUITools.SetActive(m_kBoxLightEffect.gameObject, aniName == BreatheAni); // 光效开始

        if (aniName == GoldenOpenAni || aniName == SilverKeyOpenAni)
        {
            // The key starts fully transparent here; the TweenShowKey event at time 0 fades it in.
            m_kKeyMaterial.SetColor("_TintColor", new Color(1, 1, 1, 0));
        }
        else if(aniName == SilverOpeningAni)
        {
            // 电锯的出现
            StartCoroutine(pTween.To(0.8f, (float obj) =>
            {
                // The saw fades in over 0.8 s, using the tween value as alpha, and ends opaque
                // white.
                m_kSawMaterial.SetColor("_TintColor", new Color(1, 1, 1, obj));
            }, () =>
            {
                m_kSawMaterial.SetColor("_TintColor", Color.white);
            }));
        }
    }

    /// <summary>
    /// 隐藏箱子表面光泽
    /// </summary>
    public void HideBoxLightEffect()
    {
        NGUITools.SetActive(m_kBoxLightEffect.gameObject, false);
    }

    /// <summary>
    /// 动作播放事件
    /// </summary>
    public void ShowHuoHuaEffect()
    {
        NGUITools.SetActive(m_kHuoHuaEffect.gameObject, true);// 火花
    }

    /// <summary>
    /// 动画采样
    /// </summary>
    /// <param name="aniName"></param>
    /// <param name="dTime"></param>
    public void SampleAnimation(string aniName, float dTime)
    {
        // Play, set time, Sample, Stop poses the model at dTime of the clip without leaving the
        // clip running.
        m_kAnimation.Play(aniName);
        m_kAnimation[aniName].time = dTime;
        m_kAnimation.Sample();
        m_kAnimation.Stop();
    }

    /// <summary>
    /// 隐藏电锯和火花特效
    /// </summary>
    public void HideSawAndEffect()
    {

        NGUITools.SetActive(mSawMesh.gameObject, false);
        NGUITools.SetActive(m_kHuoHuaEffect.gameObject, false);
        // The saw sounds are stopped together with the mesh and sparks, so they don't outlast the
        // hidden saw.
        SingletonOnAwake<AudioManager>.Instance.StopMusic(Sound.sound_7_01_1, SoundType.GameEffectsMusic);
        SingletonOnAwake<AudioManager>.Instance.StopMusic(Sound.sound_7_01_2, SoundType.GameEffectsMusic);
    }

    /// <summary>
    /// 宝箱区域的白雾
    /// </summary>
    public void ShowBoxFog()
    {
        // 创建基本特效
        // 播放宝箱落地之后的特效
        SingletonOnAwake<EffectControl>.Instance.IgnoreExitCreateEffect(eEffectType.baoxiangyan_EF, transform, SingletonOnAwake<EffectControl>.Instance.GetEffectLastTime(eEffectType.baoxiangyan_EF));
    }

    /// <summary>
    /// 动画播放状态
    /// </summary>
    public bool IsPlayingAnimation
    {
        get
        {
            return m_kAnimation.isPlaying;
        }
    }

    /// <summary>
    /// 显示钥匙渐变
    /// </summary>
    public void TweenShowKey()
    {
        // Called by the key clip event at 0 s; it raises the key alpha over 0.8 s and ends opaque.
        StartCoroutine(pTween.To(0.8f, (float obj) => {
            m_kKeyMaterial.SetColor("_TintColor", new Color(1, 1, 1, obj));
        }, () => {
            m_kKeyMaterial.SetColor("_TintColor", Color.white);
        }));
    }

    /// <summary>
    /// 隐藏钥匙渐变
    /// </summary>
    public void TweenHideKey()
    {
        // Called by the key clip event at 1.5 s; it lowers the alpha over 0.8 s, then hides the
        // key mesh so it stays off until the next key opening.
        StartCoroutine(pTween.To(0.8f, (float obj) => {
            m_kKeyMaterial.SetColor("_TintColor", new Color(1, 1, 1, 1 - obj));
        }, () => {
            m_kKeyMaterial.SetColor("_TintColor", new Color(1, 1, 1, 0));
            NGUITools.SetActive(mKeyMesh.gameObject, false);
        }));
    }

    /// <summary>
    /// 在银宝箱里面显示箱子主体 是显示问号箱子 还是 空的箱子
    /// </summary>
    public void ShowSilverBox(bool bDisable)
    {
        // Swaps the silver mesh between the disabled and normal material variants.
        mSilverBoxMesh.material = bDisable ? m_kDisableSilverBoxMaterial : m_kNormalSilverBoxMaterial;
    }

    /// <summary>
    /// 播放钥匙拧动声音
    /// </summary>
    public void PlayKeyTurnSound()
    {
        SingletonOnAwake<AudioManager>.Instance.PlayGameEffectsMusic(Sound.sound_7_05, false, 1.5f, 1f, false, null, AudioRolloffMode.Linear);
    }

    /// <summary>
    /// 设置箱子上面表面发光
    /// </summary>
    public void SetBoxLightState(bool state)
    {
        NGUITools.SetActive(m_kBoxLightEffect.gameObject, state);
    }

    /// <summary>
    /// 显示宝箱上面的能量球
    /// </summary>
    public void ShowEnerygyBall(int index)
    {
        // The array is created once, with one slot per root. Balls are instantiated on first need
        // and reused afterwards.
        if (m_arrEnergyBalls == null)
        {
            m_arrEnergyBalls = new Transform[m_arrEnergyBallRoots.Length];
        }

        for (int i = 0; i < m_arrEnergyBallRoots.Length; i++)
        {
            // index is a bit mask in which bit i selects root i. For example, 5 (binary 101) shows
            // balls 0 and 2 and hides ball 1 if it was created.
            if ((index & Mathf.RoundToInt(Mathf.Pow(2, i))) != 0)
            {
                if (m_arrEnergyBalls[i] == null)
                {
                    m_arrEnergyBalls[i] = SingletonOnAwake<EffectControl>.Instance.IgnoreExitCreateEffect(eEffectType.nengliangqiu_EF, m_arrEnergyBallRoots[i]);
                }

                // Reactivated balls have their particle systems restarted, so they replay.
                NGUITools.SetActive(m_arrEnergyBalls[i].gameObject, true);
                ParticleSystem[] setcomp = m_arrEnergyBalls[i].GetComponentsInChildren<ParticleSystem>();

                foreach (var item in setcomp)
                {
                    item.Play();
                }
            }
            else if (m_arrEnergyBalls[i] != null)
            {
                // Unselected balls are only deactivated, not destroyed, so the same instance
                // returns when its bit is set again.
                NGUITools.SetActive(m_arrEnergyBalls[i].gameObject, false);
            }
        }
    }
}
