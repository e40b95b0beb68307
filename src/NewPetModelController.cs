/*
 * Wraps one pet model instance. It holds the model's config and Animator, forwards animator
 * parameters, and toggles its shadow and level-up tip. InitConfig must run before SetIdleState or
 * the idle callbacks, since those read the config and animator. Animation events call
 * AnimationCallBack. Each "Idle01Finish" counts a loop, and after a random number of loops the
 * code sets IdleThresholds to 1 and, if enabled, plays a random idle sound; "Idle02Finish" sets an
 * idle threshold float back to 0. SetIdleState resets the counter and decides whether random idles
 * and sound run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class NewPetModelController : MonoBehaviour
{
    [SerializeField]
    private UIPanel m_kLevelUpTips;

    [SerializeField]
    private Renderer m_kShadowRender;

    /// <summary>
    /// Bounds for the number of Idle01 loops before the alternate idle. Integer Random.Range
    /// excludes the maximum, so the count is 2 or 3.
    /// </summary>
    private Vector2 m_vctRandomCount2ChangeIdle = new Vector2(2f, 4f);

    private Cfg_PetConfig m_kPetConfig;

    private Animator m_kPetAnimator;

    private bool m_bPlaySound;

    private bool m_bRandomIdle = true;

    private int m_iAddiveRandomCount;

    private int m_iRandomCount2ChangeIdle;

    private void Awake()
    {
        SetLevelUpTipsState(false);
    }

    public void OnStartGame()
    {
        SetLevelUpTipsState(false);
    }

    public void SetLevelUpTipsState(bool bShow)
    {
        if(m_kLevelUpTips != null)
        {
            NGUITools.SetActive(m_kLevelUpTips.gameObject, bShow);
        }
    }

    public void InitConfig(Cfg_PetConfig kPetConfig)
    {
        m_kPetConfig = kPetConfig;
        m_kPetAnimator = GetComponent<Animator>();
    }

    public void SetIdleState(bool bRandom,bool bPlaySound = true)
    {
        // The pet with config ID 70003 never switches to the alternate idle, whatever bRandom is.
        m_bRandomIdle = m_kPetConfig.ID == 70003? false:bRandom;
        m_bPlaySound = bPlaySound;
        m_iAddiveRandomCount = 0;
        m_iRandomCount2ChangeIdle = UnityEngine.Random.Range(Mathf.RoundToInt(m_vctRandomCount2ChangeIdle[0]), Mathf.RoundToInt(m_vctRandomCount2ChangeIdle[1]));
    }

    public Cfg_PetConfig Config
    {
        get
        {
            return m_kPetConfig;
        }
    }

    /// <summary>
    /// This and SetFloat do nothing until InitConfig has fetched the Animator.
    /// </summary>
    public void SetTrigger(string parameter)
    {
        if(m_kPetAnimator!=null)
        {
            m_kPetAnimator.SetTrigger(parameter);
        }
    }

    public void SetFloat(string parameter,float dValue)
    {
        if(m_kPetAnimator!=null)
        {
            m_kPetAnimator.SetFloat(parameter, dValue);
        }
    }

    /// <summary>
    /// Write-only. It does nothing when no shadow renderer is assigned.
    /// </summary>
    public bool EnableShadow
    {
        set
        {
            if(m_kShadowRender != null)
            {
                m_kShadowRender.enabled = value;
            }
        }
    }

    public void AnimationCallBack(string str)
    {
        switch (str)
        {
            case "Idle01Finish":
                {
                    // Loops are counted even when random idle is off, but the switch happens only
                    // when it is on.
                    m_iAddiveRandomCount++;
                    if (m_bRandomIdle && m_iAddiveRandomCount >= m_iRandomCount2ChangeIdle)
                    {
                        m_iAddiveRandomCount = 0;
                        m_iRandomCount2ChangeIdle = UnityEngine.Random.Range(Mathf.RoundToInt(m_vctRandomCount2ChangeIdle[0]), Mathf.RoundToInt(m_vctRandomCount2ChangeIdle[1]));
                        m_kPetAnimator.SetFloat(NEW_PET_ANIMATOR_PARAMETER.IdleThresholds, 1f);

                        if (m_bPlaySound)
                        {
                            // Sound plays only while one of these three pages is active.
                            if (UIManager.IsPageActive(UIPage.MainPage) || UIManager.IsPageActive(UIPage.NewCharacterPage) || UIManager.IsPageActive(UIPage.PetPage))
                            {
                                // Builds "<Model>_idle1" to "_idle3" for every configured pet.
                                // Enum.Parse throws if any name is missing from Sound.
                                List<Sound> sounds = new List<Sound>();
                                for (int iKey = 0; iKey < ConfigData.Instance.PetConfigList.Count; iKey++)
                                {
                                    for (int iIndex = 1;iIndex < 4;iIndex++)
                                    {
                                        sounds.Add((Sound)Enum.Parse(typeof(Sound), ConfigData.Instance.PetConfigList[iKey].Model + "_idle" + iIndex));
                                    }
                                }
                                // Picks one of the current pet's three idle sounds at random and
                                // passes the full list along with it.
                                SingletonOnAwake<AudioManager>.Instance.PlayGameEffectsMusic((Sound)Enum.Parse(typeof(Sound), m_kPetConfig.Model + "_idle" + UnityEngine.Random.Range(1, 4)), false, 10f, 1f, false, sounds, AudioRolloffMode.Linear);
                            }
                        }
                    }
                    break;
                }
            case "Idle02Finish":
                {
                    m_kPetAnimator.SetFloat(CHARACTER_ANIMATOR_PARAMETER.IdleThresholds, 0f);
                    break;
                }
        }
    }
}

/// <summary>
/// Animator parameter names are looked up by string, so each one must match the controller's
/// parameter exactly.
/// </summary>
public struct NEW_PET_ANIMATOR_PARAMETER
{
    public static readonly string ChangeTrackThresholds = "ChangeTrackThresholds";

    public static readonly string TPreStartGame = "TPreStartGame";
    public static readonly string TJump = "TJump";
    public static readonly string TSlide = "TSlide";
    public static readonly string TChangeTrack = "TChangeTrack";
    public static readonly string TForceIdle = "TForceIdle";
    public static readonly string IdleThresholds = "IdleThresholds";
    public static readonly string TFireSkill = "TFireSkill";
    public static readonly string TSelectShow = "TSelectShow";
}

public struct NEW_PET_ANIMATION_CLIP_NAME
{
    public static readonly string Idle02 = "Idle02";
    public static readonly string Idle01 = "Idle01";
}
