using System;
using UnityEngine;

/// <summary>
/// A prop's effect on the run while it lasts. PropItemEffectManager starts it (OnStart), moves
/// its time on each frame and ends it (OnEnd) once its time is up; m_kOnEffectEnd then runs, as
/// EffectProcessItem closes its bar by it. Progress is the share of the time still left, 1 to 0.
/// </summary>
public abstract class BasePropItemEffect
{
    public Cfg_PropConfig m_kPropConfig;

    public Action m_kOnEffectEnd;

    protected float m_dLastTime;
    protected float m_dPassTime;
    protected float m_dParam;

    public abstract PROP_TYPE PropType { get; }

    public float Progress
    {
        get { return m_dLastTime <= 0 ? 0 : Mathf.Clamp01(1f - m_dPassTime / m_dLastTime); }
    }

    /// <summary>
    /// Icon of the bar for an effect started without a prop config: the icon of its prop type.
    /// </summary>
    public virtual string EffectIconName
    {
        get
        {
            Cfg_PropConfig kConfig = PropUtil.GetPropConfigByPropType(PropType);
            return kConfig == null ? string.Empty : kConfig.PropIcon;
        }
    }

    public bool IsEnd
    {
        get { return m_dPassTime >= m_dLastTime; }
    }

    public void Init(Cfg_PropConfig kConfig, float dLastTime, float dParam)
    {
        m_kPropConfig = kConfig;
        m_dLastTime = dLastTime;
        m_dPassTime = 0;
        m_dParam = dParam;
    }

    /// <summary>
    /// The same prop again while it lasts: its time starts over, or grows by dLastTime.
    /// </summary>
    public void Restart(float dLastTime, bool bAddTime)
    {
        if (bAddTime)
        {
            m_dLastTime += dLastTime;
        }
        else
        {
            m_dLastTime = dLastTime;
            m_dPassTime = 0;
        }
    }

    public void UpdateTime(float dDeltaTime)
    {
        m_dPassTime += dDeltaTime;
        OnUpdate(dDeltaTime);
    }

    public virtual void OnStart()
    {
    }

    protected virtual void OnUpdate(float dDeltaTime)
    {
    }

    public virtual void OnEnd()
    {
    }
}
