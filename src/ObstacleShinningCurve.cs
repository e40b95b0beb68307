/*
 * Wraps an AnimationCurve asset. Eveulate samples the curve at the given ratio and returns 0 when
 * no curve is assigned.
 */
using UnityEngine;

/// <summary>
/// 障碍物光效参考表
/// </summary>
public class ObstacleShinningCurve : ScriptableObject 
{
    //障碍物动画曲线
    [SerializeField]
    AnimationCurve m_kShinningCurve;

    public float Eveulate(float dRatio)
    {
        if (m_kShinningCurve == null)
        {
            return 0;
        }
        return m_kShinningCurve.Evaluate(dRatio);
    }
}
