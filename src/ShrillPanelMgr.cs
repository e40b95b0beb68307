/*
 * Slides this panel vertically between local y -440 and 0 along an AnimationCurve over m_dDuration
 * seconds, reversing direction on each click. OnStart must run first: it keeps x and z, places the
 * panel at -440 and sets the direction so that the first click moves forward. The coroutine then
 * reports the direction it finished in.
 */
using UnityEngine;

public class ShrillPanelMgr : MonoBehaviour
{
    #region Variable
    [SerializeField]
    private AnimationCurve m_kScaleCurve;
    [SerializeField]
    private float m_dDuration;

    private float m_dDeltaFlag;
    private float m_dCurrentTimeValue;
    private Vector3 m_vctPos;
    private Vector2 m_vctPosMinAndMax = new Vector2(-440, 0);
    #endregion

    #region Method
    public void OnStart()
    {
        m_vctPos = transform.localPosition;
        transform.localPosition = new Vector3(m_vctPos.x, m_vctPosMinAndMax[0], m_vctPos.z);
        m_dDeltaFlag = -1;
        m_dCurrentTimeValue = 0;
    }

    public void OnClickShrill(System.Action<bool> kAct)
    {
        // The first click after OnStart turns -1 into 1. A click mid-slide reverses from the
        // current time instead of restarting.
        m_dDeltaFlag *= -1;
        StopAllCoroutines();
        StartCoroutine(ShrillThread(kAct));
    }

    private System.Collections.IEnumerator ShrillThread(System.Action<bool> kAct)
    {
        // The last frame can step slightly past 0 or m_dDuration before exiting. The clamp below
        // restores the value so the next run's loop condition holds.
        while ((m_dCurrentTimeValue >= 0) && (m_dCurrentTimeValue <= m_dDuration))
        {
            m_dCurrentTimeValue += (Time.deltaTime * m_dDeltaFlag);

            // Example: a curve value of 0.5 gives -440 + 440 × 0.5 = -220.
            var dValue = m_vctPosMinAndMax[0] +
             (m_vctPosMinAndMax[1] - m_vctPosMinAndMax[0]) *
             m_kScaleCurve.Evaluate(m_dCurrentTimeValue / m_dDuration);
            transform.localPosition = new Vector3(m_vctPos.x, dValue, m_vctPos.z);
            yield return null;
        }

        m_dCurrentTimeValue = Mathf.Clamp(m_dCurrentTimeValue, 0, m_dDuration);
        // The callback gets true when the slide ran forward toward m_dDuration.
        if (null != kAct)
            kAct(m_dDeltaFlag > 0);
    }
    #endregion
}
