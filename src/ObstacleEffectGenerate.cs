/*
 * Shows a particle effect of the configured type on an obstacle. It creates the effect through
 * EffectControl on first use and replays its particle systems on later calls. RecycleEffect hands
 * the effect back and clears the reference, so the next GenerateEffect creates a fresh one.
 */
using UnityEngine;

/// <summary>
/// 障碍物显示特效
/// </summary>
public class ObstacleEffectGenerate : MonoBehaviour
{
    [SerializeField]
    eEffectType m_kGenerateEffectType;//类型

    protected Transform m_kTargetEffect;//特效

    public void GenerateEffect()
    {

        if(m_kTargetEffect==null)
            //加载特效
           m_kTargetEffect = SingletonOnAwake<EffectControl>.Instance.IgnoreExitCreateEffect(m_kGenerateEffectType, transform, 0, Vector3.zero, default(Quaternion));
        //如果不为空
        if(m_kTargetEffect!=null)
            //获取所有子物体粒子
        foreach (ParticleSystem tmpEffect in m_kTargetEffect.GetComponentsInChildren<ParticleSystem>())
        {
            tmpEffect.Play();
        }
    }
    //销毁特效
    public void RecycleEffect()
    {
        if (m_kTargetEffect != null)
        {
            SingletonOnAwake<EffectControl>.Instance.DespawnEffect(m_kGenerateEffectType, m_kTargetEffect);
            m_kTargetEffect = null;
        }
    }
}
