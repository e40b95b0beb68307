using UnityEngine;

/// <summary>
/// 障碍物光效: the glow of an obstacle, as strong as m_kShinningCurve gives for the distance of
/// the player to it (as a share of m_dShinningDistance), so it lights up as the player comes near.
/// </summary>
public class ObstacleShinningEffectGenerate : ObstacleEffectGenerate
{
    [SerializeField]
    private ObstacleShinningCurve m_kShinningCurve;

    [SerializeField]
    private float m_dShinningDistance = 50f;

    public void UpdateShinningStateByDistance(float distance)
    {
        if (m_kTargetEffect == null || m_kShinningCurve == null)
        {
            return;
        }
        float dValue = m_kShinningCurve.Eveulate(Mathf.Clamp01(distance / m_dShinningDistance));
        foreach (Renderer kRenderer in m_kTargetEffect.GetComponentsInChildren<Renderer>())
        {
            Color kColor = kRenderer.material.color;
            kColor.a = dValue;
            kRenderer.material.color = kColor;
        }
    }
}
