using System;
using UnityEngine;

/// <summary>
/// Sits on every character model spawned by CharacterPreLoader: keeps the model's config, drives
/// its animator by CHARACTER_ANIMATOR_PARAMETER names, tints it, shows its level-up tips, switches
/// idles at random, and passes the clips' AnimationCallBack events on.
/// </summary>
public class CharacterModelController : MonoBehaviour
{
    [SerializeField]
    private UIPanel m_kLevelUpTips;

    /// <summary>
    /// Loop counts of Idle01 before Idle02 plays: Random.Range with ints excludes the maximum, so
    /// 2 or 3.
    /// </summary>
    private Vector2 m_vctRandomCount2ChangeIdle = new Vector2(2f, 4f);

    private Cfg_CharacterConfig m_kConfig;

    private Animator m_kAnimator;

    private bool m_bRandomIdle = true;

    private int m_iAddiveRandomCount;

    private int m_iRandomCount2ChangeIdle;

    private string m_strCurrentState = eCharacterState.Nor;

    /// <summary>
    /// Every AnimationCallBack event of the model, with the model and the event's name.
    /// </summary>
    public Action<CharacterModelController, string> m_actAnimationCallBack;

    public Action m_kOnHammerFinish;

    public Action m_kOnHammerCheerFinish;

    public Cfg_CharacterConfig Config
    {
        get { return m_kConfig; }
        set
        {
            m_kConfig = value;
            m_kAnimator = GetComponent<Animator>();
        }
    }

    /// <summary>
    /// The animator state last entered, as CharacterStateMachine names it.
    /// </summary>
    public string CurrentState
    {
        get { return m_strCurrentState; }
    }

    public void SetLevelUpTipsState(bool bShow)
    {
        if (m_kLevelUpTips != null)
        {
            NGUITools.SetActive(m_kLevelUpTips.gameObject, bShow);
        }
    }

    public void SetCharacterColor(Color color)
    {
        Renderer[] arrRenderers = GetComponentsInChildren<Renderer>();
        for (int i = 0; i < arrRenderers.Length; i++)
        {
            if (arrRenderers[i].sharedMaterial != null)
            {
                arrRenderers[i].sharedMaterial.SetColor("_Color", color);
            }
        }
    }

    public void SetIdleState(bool bRandom, bool bPlaySound = true)
    {
        m_bRandomIdle = bRandom;
        m_iAddiveRandomCount = 0;
        m_iRandomCount2ChangeIdle = UnityEngine.Random.Range(Mathf.RoundToInt(m_vctRandomCount2ChangeIdle[0]), Mathf.RoundToInt(m_vctRandomCount2ChangeIdle[1]));
        SetFloat(CHARACTER_ANIMATOR_PARAMETER.IdleThresholds, 0f);
    }

    /// <summary>
    /// Calls before Config is set are ignored, the animator being still unknown.
    /// </summary>
    public void SetTrigger(string parameter)
    {
        if (m_kAnimator != null)
        {
            m_kAnimator.SetTrigger(parameter);
        }
    }

    public void SetFloat(string parameter, float dValue)
    {
        if (m_kAnimator != null)
        {
            m_kAnimator.SetFloat(parameter, dValue);
        }
    }

    public void SetBool(string parameter, bool bValue)
    {
        if (m_kAnimator != null)
        {
            m_kAnimator.SetBool(parameter, bValue);
        }
    }

    public void SetInteger(string parameter, int iValue)
    {
        if (m_kAnimator != null)
        {
            m_kAnimator.SetInteger(parameter, iValue);
        }
    }

    public int GetInteger(string parameter)
    {
        return m_kAnimator != null ? m_kAnimator.GetInteger(parameter) : 0;
    }

    public void SetAnimatorSpeed(float dSpeed)
    {
        if (m_kAnimator != null)
        {
            m_kAnimator.speed = dSpeed;
        }
    }

    public void OnStateEnter(string strStateName)
    {
        m_strCurrentState = strStateName;
    }

    public void OnStateExit(string strStateName)
    {
    }

    /// <summary>
    /// Receives the AnimationCallBack events that CharacterPreLoader puts on the clips.
    /// </summary>
    public void AnimationCallBack(string str)
    {
        switch (str)
        {
            case CHARACTER_ANIMATION_CALLBACK.Idle01Finish:
                // After the drawn number of Idle01 loops, IdleThresholds 1 plays Idle02 once.
                m_iAddiveRandomCount++;
                if (m_bRandomIdle && m_iAddiveRandomCount >= m_iRandomCount2ChangeIdle)
                {
                    m_iAddiveRandomCount = 0;
                    m_iRandomCount2ChangeIdle = UnityEngine.Random.Range(Mathf.RoundToInt(m_vctRandomCount2ChangeIdle[0]), Mathf.RoundToInt(m_vctRandomCount2ChangeIdle[1]));
                    SetFloat(CHARACTER_ANIMATOR_PARAMETER.IdleThresholds, 1f);
                }
                break;
            case CHARACTER_ANIMATION_CALLBACK.Idle02Finish:
                SetFloat(CHARACTER_ANIMATOR_PARAMETER.IdleThresholds, 0f);
                break;
            case CHARACTER_ANIMATION_CALLBACK.HammerFinish:
                if (m_kOnHammerFinish != null)
                {
                    m_kOnHammerFinish();
                }
                break;
            case CHARACTER_ANIMATION_CALLBACK.HammerCheerFinish:
                if (m_kOnHammerCheerFinish != null)
                {
                    m_kOnHammerCheerFinish();
                }
                break;
        }
        if (m_actAnimationCallBack != null)
        {
            m_actAnimationCallBack(this, str);
        }
    }
}
