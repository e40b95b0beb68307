using UnityEngine;

/// <summary>
/// The model of a monster from MonsterPreLoader, with the config it was made for (Config) and
/// its animator, whose states are its clips (Play).
/// </summary>
public class MonsterModelController : MonoBehaviour
{
    private Cfg_MonsterConfig m_kConfig;
    private Animator m_kAnimator;

    public Cfg_MonsterConfig Config
    {
        get { return m_kConfig; }
    }

    public void InitConfig(Cfg_MonsterConfig kConfig)
    {
        m_kConfig = kConfig;
        m_kAnimator = GetComponentInChildren<Animator>();
    }

    public void Play(string stateName)
    {
        if (m_kAnimator != null)
        {
            m_kAnimator.Play(stateName);
        }
    }
}
