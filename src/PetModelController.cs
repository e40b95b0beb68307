/*
 * Wraps a pet's Animator. It attaches two timed events to the Attack clip that spawn the attack
 * and charge effects, triggers attacks, and toggles idle and fly variations through float
 * parameters. The variations use counters: each StartRandomIdle or StartRandomFly call made with
 * the parameter at 0 adds one. When the count reaches a randomly drawn limit, the parameter is set
 * to 1, and the next call sets it back to 0. Idle variations can also play one of this pet's three
 * idle sounds on some menu pages.
 */
using UnityEngine;
using System.Collections.Generic;

public class PetModelController : MonoBehaviour
{
    Animator m_kAnimator;
    [SerializeField]
    GameObject[] m_arrPetEffects;

    public Cfg_PetConfig m_kPetConfig;

    bool m_bRandomIdleAni = false;
    public bool m_bPlaySound = false;

    int m_iAddiveRandomFlyCount = 0;
    int m_iRandomCount2ChangeFly = 0;
    int m_iAddiveRandomCount = 0;
    int m_iRandomCount2ChangeIdle = 0;
    /// <summary>
    /// Random.Range with integer bounds excludes the upper one, so idle limits fall in 5..9 and fly
    /// limits in 10..14.
    /// </summary>
    Vector2 m_vctRandomCount2ChangeIdle = new Vector2(5, 10);
    Vector2 m_vctRandomCount2ChangeFly = new Vector2(10, 15);

    void Awake()
    {
        if (m_kAnimator == null)
        {
            m_kAnimator = GetComponent<Animator>();
            AddEventToAnimator(m_kAnimator);
        }
    }

    void AddEventToAnimator(Animator animator)
    {
        // Existing events on the clip are cleared first, so repeated setup replaces the events
        // instead of duplicating them. The charge effect fires at 0.01 s and the attack effect at
        // 0.4 s into the clip.
        AnimationEvent kAnimationEvent = new AnimationEvent();
        AnimationEvent kAnimationEvent2 = new AnimationEvent();
        AnimationClip kAnimationClip3 = GetAnimationClipByName(animator.runtimeAnimatorController, "Attack");
        kAnimationEvent.time = 0.4f;
        kAnimationEvent2.time = 0.01f;
        kAnimationClip3.events = null;
        kAnimationEvent.functionName = "OnStartAttackEffect";
        kAnimationEvent2.functionName = "OnStartXuliEffect";
        kAnimationClip3.AddEvent(kAnimationEvent);
        kAnimationClip3.AddEvent(kAnimationEvent2);
    }

    /// <summary>
    /// Searches the clips of m_kAnimator's controller by exact name and returns null if none
    /// matches.
    /// </summary>
    AnimationClip GetAnimationClipByName(RuntimeAnimatorController controller, string clipName)
    {
        AnimationClip[] clips = m_kAnimator.runtimeAnimatorController.animationClips;
        for (int i = 0; i < clips.Length; ++i)
        {
            if (clips[i].name == clipName)
            {
                return clips[i];
            }
        }
        return null;
    }

    void OnStartAttackEffect()
    {
        // Spawned at the GamePet position and given a ClearEffect component.
        Transform defaultEffect = SingletonOnAwake<EffectControl>.Instance.CreateEffect(m_kPetConfig.NormalAttackEffect, null, 6f, GamePet.Instance.transform.position, new Quaternion());
        NGUIUtils.GetOrAddComponent<ClearEffect>(defaultEffect);
    }

    void OnStartXuliEffect()
    {
        // Parented to the GamePet transform at zero offset.
        SingletonOnAwake<EffectControl>.Instance.CreateEffect(m_kPetConfig.XuliEffect, GamePet.Instance.transform, 2f, Vector3.zero, new Quaternion());
    }

    /// <summary>
    /// Restarts the fly counter with a fresh limit, then makes one StartRandomFly call, which
    /// counts or resets depending on the current parameter.
    /// </summary>
    public void SetFlyState()
    {
        m_iAddiveRandomFlyCount = 0;
        m_iRandomCount2ChangeFly = Random.Range(Mathf.RoundToInt(m_vctRandomCount2ChangeFly[0]), Mathf.RoundToInt(m_vctRandomCount2ChangeFly[1]));
        StartRandomFly(true);
    }

    public void GuideSetFlyState()
    {
        // Sets the fly parameter to 1 directly, bypassing the counter. GamePet calls this every
        // frame during guide flights.
        m_kAnimator.SetFloat(PET_ANIMATOR_PARAMETER.FlyThresholds.ToString(), 1f);
    }

    public void SetIdleState(bool bRandom, bool bPlaySound = true)
    {
        m_bRandomIdleAni = bRandom;
        m_bPlaySound = bPlaySound;
        m_iAddiveRandomCount = 0;
        m_iRandomCount2ChangeIdle = Random.Range(Mathf.RoundToInt(m_vctRandomCount2ChangeIdle[0]), Mathf.RoundToInt(m_vctRandomCount2ChangeIdle[1]));
        
        StartRandomIdle(true);
    }

    public void StartFire()
    {
        m_kAnimator.SetTrigger(PET_ANIMATOR_PARAMETER.Attack.ToString());
    }

    void StartRandomFly(bool forceRandomFly = false)
    {
        int iStateFlag = Mathf.RoundToInt(m_kAnimator.GetFloat(PET_ANIMATOR_PARAMETER.FlyThresholds.ToString()));
        if (iStateFlag == 0)
        {
            m_iAddiveRandomFlyCount++;
            if (m_iAddiveRandomFlyCount >= m_iRandomCount2ChangeFly)
            {
                RandomFly();
            }
        }
        else
        {
            m_kAnimator.SetFloat(PET_ANIMATOR_PARAMETER.FlyThresholds.ToString(), 0f);
        }
    }

    void StartRandomIdle(bool forceRandomIdle = false)
    {
        // Example with limit 7: six calls with the parameter at 0 only count. The seventh calls
        // RandomIdle, which sets the parameter to 1 and draws a new limit, and the next call sets
        // it back to 0.
        int iStateFlag = Mathf.RoundToInt(m_kAnimator.GetFloat(PET_ANIMATOR_PARAMETER.IdleThresholds.ToString()));
        if (iStateFlag == 0)
        {
            m_iAddiveRandomCount++;
            if (m_iAddiveRandomCount >= m_iRandomCount2ChangeIdle)
            {
                RandomIdle();
            }
        }
        else
        {
            m_kAnimator.SetFloat(PET_ANIMATOR_PARAMETER.IdleThresholds.ToString(), 0f);
        }
    }

    void RandomIdle()
    {
        m_iAddiveRandomCount = 0;
        m_iRandomCount2ChangeIdle = Random.Range(Mathf.RoundToInt(m_vctRandomCount2ChangeIdle[0]), Mathf.RoundToInt(m_vctRandomCount2ChangeIdle[1]));
        m_kAnimator.SetFloat(PET_ANIMATOR_PARAMETER.IdleThresholds.ToString(), 1f);

        if (m_bPlaySound)
        {
            if (UIManager.IsPageActive(UIPage.MainPage) || UIManager.IsPageActive(UIPage.NewCharacterPage) || UIManager.IsPageActive(UIPage.PetPage))
            {
                List<Sound> excludeMusic = new List<Sound>();
                // Every pet's three idle sounds go into the exclusion list. Enum.Parse throws if
                // any built name has no Sound member.
                for (int i = 0; i < ConfigData.Instance.PetConfigList.Count; i++)
                {
                    for (int j = 1; j < 4; j++)
                    {
                        excludeMusic.Add((Sound)System.Enum.Parse(typeof(Sound), ConfigData.Instance.PetConfigList[i].Model + "_idle" + j.ToString(), false));
                    }
                }

                // Random.Range(1, 4) picks idle sound 1, 2 or 3.
                SingletonOnAwake<AudioManager>.Instance.PlayGameEffectsMusic((Sound)System.Enum.Parse(typeof(Sound), m_kPetConfig.Model + "_idle" + (Random.Range(1, 4)).ToString(), false),
                    false, 10, 1, false , excludeMusic, AudioRolloffMode.Linear);                
            }
        }
    }

    void RandomFly()
    {
        m_iAddiveRandomFlyCount = 0;
        m_iRandomCount2ChangeFly = Random.Range(Mathf.RoundToInt(m_vctRandomCount2ChangeFly[0]), Mathf.RoundToInt(m_vctRandomCount2ChangeFly[1]));
        m_kAnimator.SetFloat(PET_ANIMATOR_PARAMETER.FlyThresholds.ToString(), 1f);
    }

    /// <summary>
    /// Only an exiting Idle state advances the idle counter; other states are ignored.
    /// </summary>
    public void OnStateExit(ePetState state)
    {
        switch (state)
        {
            case ePetState.Idle:
                StartRandomIdle(false);
                break;
        }
    }

    public void SetBool(PET_ANIMATOR_PARAMETER parameter, bool value)
    {
        // Ignored when no Animator component was found.
        if (m_kAnimator != null)
        {
            m_kAnimator.SetBool(parameter.ToString(),value);
        }

    }
}
