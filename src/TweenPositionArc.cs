using UnityEngine;

/// <summary>
/// Flies its object from where it is to a local position in a curved path: the straight line is
/// pushed sideways by curve(t) times the distance, t running 0 to 1 over the duration. Without a
/// curve the path bows out by a quarter of the distance halfway.
/// </summary>
public class TweenPositionArc : MonoBehaviour
{
    private Vector3 m_vFrom;
    private Vector3 m_vTo;
    private float m_fDuration;
    private float m_fElapsed;
    private AnimationCurve m_kCurve;
    private bool m_bPlaying;

    public void startPlay(Vector3 vTo, float fDuration, AnimationCurve kCurve = null)
    {
        m_vFrom = transform.localPosition;
        m_vTo = vTo;
        m_fDuration = fDuration;
        m_fElapsed = 0f;
        m_kCurve = kCurve != null ? kCurve : new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(0.5f, 0.25f), new Keyframe(1f, 0f));
        m_bPlaying = true;
    }

    void Update()
    {
        if (!m_bPlaying)
        {
            return;
        }
        m_fElapsed += Time.deltaTime;
        float t = m_fDuration > 0f ? Mathf.Clamp01(m_fElapsed / m_fDuration) : 1f;
        Vector3 vLine = m_vTo - m_vFrom;
        // Sideways in the UI plane: the line turned a quarter turn.
        Vector3 vSide = new Vector3(-vLine.y, vLine.x, 0f);
        transform.localPosition = Vector3.Lerp(m_vFrom, m_vTo, t) + vSide * m_kCurve.Evaluate(t);
        if (t >= 1f)
        {
            transform.localPosition = m_vTo;
            m_bPlaying = false;
        }
    }
}
