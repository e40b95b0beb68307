/*
 * Builds a Catmull-Rom spline once in Awake from the world positions of its children. It exposes
 * position and velocity by ratio, optionally remapped through an animation curve. In the editor it
 * draws the curve in blue, with a sphere at the serialized ratio t. Moving a child after Awake
 * does not change the spline.
 */
using UnityEngine;

[ExecuteInEditMode]
public class RoadPathGizmos : MonoBehaviour {

    CRSpline m_kStartCRSpline;

    [SerializeField]
    AnimationCurve m_kMoveCurve;

    [SerializeField]
    float t = 0;
    void Awake()
    {
        Vector3[] pts = new Vector3[transform.childCount];
        for (int i = 0; i < transform.childCount; ++i)
        {
            pts[i] = transform.GetChild(i).position;
        }

        // Needs at least four children. DrawCurve starts its line at child 0, while the spline
        // itself starts at child 1, so a segment from child 0 to child 1 is drawn as well.
        m_kStartCRSpline = new CRSpline(ref pts, pts.Length);
    }
    public void OnDrawGizmos()
    {
        DrawCurve();
    }

    public Vector3 Interp(float dRatio)
    {
        float dFinalRatio = dRatio;
        // A missing or empty curve leaves the ratio unchanged. Otherwise the curve maps the ratio
        // to the spline's t, which sets the pacing along the path.
        if (m_kMoveCurve != null && m_kMoveCurve.length > 0)
        {
            dFinalRatio = m_kMoveCurve.Evaluate(dRatio);
        }
        if (m_kStartCRSpline != null)
        {
            return m_kStartCRSpline.Interp(dFinalRatio);
        }
        return Vector3.zero;
    }

	public Vector3 Velocity(float dRatio)
	{
		float dFinalRatio = dRatio;
		if (m_kMoveCurve != null && m_kMoveCurve.length > 0)
		{
			dFinalRatio = m_kMoveCurve.Evaluate(dRatio);
		}
		if (m_kStartCRSpline != null)
		{
			return m_kStartCRSpline.Velocity(dFinalRatio);
		}
		return Vector3.zero;
	}

    void DrawCurve()
    {
        Gizmos.color = Color.blue;
        Vector3 cur = transform.GetChild(0).position;
        // Steps of 0.01 give about 100 segments. Because the float adds up with error, the last
        // sample may fall just short of 1.
        for (float i = 0; i <= 1; i += 0.01f)
        {
            Vector3 next = m_kStartCRSpline.Interp(i);
            Gizmos.DrawLine(cur,next);

            cur = next;
        }

        Vector3 kSurface = m_kStartCRSpline.Interp(t);

        Gizmos.DrawSphere(kSurface, 0.5f);
    }

}
