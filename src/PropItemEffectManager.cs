using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The props working in a run, one effect of each kind. Adding a kind already working starts its
/// time over (or adds to it) instead of stacking a second one. m_kActOnAddItemEffect tells the
/// in-game page of each effect added, so it shows the effect's bar. The effects' time runs on the
/// frames of a manager object made on first use.
/// </summary>
public class PropItemEffectManager : MonoBehaviour
{
    public static Action<BasePropItemEffect> m_kActOnAddItemEffect;

    private static List<BasePropItemEffect> m_staticEffects = new List<BasePropItemEffect>();

    private static PropItemEffectManager m_kInstance;

    /// <summary>
    /// Starts (or starts over) the effect T for dLastTime seconds; kOnEffectEnd runs when it ends.
    /// </summary>
    public static T AddItemEffect<T>(Cfg_PropConfig kConfig, float dLastTime, float dParam, Action kOnEffectEnd, bool bAddTime) where T : BasePropItemEffect, new()
    {
        if (m_kInstance == null)
        {
            m_kInstance = new GameObject("PropItemEffectManager").AddComponent<PropItemEffectManager>();
            DontDestroyOnLoad(m_kInstance.gameObject);
        }

        T kEffect = null;
        for (int i = 0; i < m_staticEffects.Count; i++)
        {
            if (m_staticEffects[i] is T)
            {
                kEffect = m_staticEffects[i] as T;
                break;
            }
        }

        if (kEffect != null)
        {
            kEffect.Restart(dLastTime, bAddTime);
            if (kConfig != null)
            {
                kEffect.m_kPropConfig = kConfig;
            }
        }
        else
        {
            kEffect = new T();
            kEffect.Init(kConfig, dLastTime, dParam);
            m_staticEffects.Add(kEffect);
            kEffect.OnStart();
        }
        if (kOnEffectEnd != null)
        {
            kEffect.m_kOnEffectEnd += kOnEffectEnd;
        }

        if (m_kActOnAddItemEffect != null)
        {
            m_kActOnAddItemEffect(kEffect);
        }
        return kEffect;
    }

    /// <summary>
    /// The effect of kind T working now, or null.
    /// </summary>
    public static T GetItemEffect<T>() where T : BasePropItemEffect
    {
        for (int i = 0; i < m_staticEffects.Count; i++)
        {
            if (m_staticEffects[i] is T)
            {
                return m_staticEffects[i] as T;
            }
        }
        return null;
    }

    /// <summary>
    /// The run is over: every effect ends now.
    /// </summary>
    public static void ClearItemEffect()
    {
        while (m_staticEffects.Count > 0)
        {
            EndEffect(m_staticEffects[0]);
        }
    }

    static void EndEffect(BasePropItemEffect kEffect)
    {
        m_staticEffects.Remove(kEffect);
        kEffect.OnEnd();
        if (kEffect.m_kOnEffectEnd != null)
        {
            Action kOnEnd = kEffect.m_kOnEffectEnd;
            kEffect.m_kOnEffectEnd = null;
            kOnEnd();
        }
    }

    void Update()
    {
        for (int i = m_staticEffects.Count - 1; i >= 0; i--)
        {
            if (i >= m_staticEffects.Count)
            {
                continue;
            }
            BasePropItemEffect kEffect = m_staticEffects[i];
            kEffect.UpdateTime(Time.deltaTime);
            if (kEffect.IsEnd)
            {
                EndEffect(kEffect);
            }
        }
    }
}
