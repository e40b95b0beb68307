/*
 * Shows floating damage numbers. Add places a label at a world position with the damage negated,
 * and Update advances each shown entry every frame, lifting, scaling and fading it by three curves
 * over flyTime seconds. A label is cloned from mSourceLabel under this object only when the cache
 * queue is empty; finished entries are hidden and queued for reuse.
 */
using System.Collections.Generic;
using UnityEngine;

public class HUDText : MonoBehaviour
{
    [SerializeField]
    private AnimationCurve mAlphaCurve;
    [SerializeField]
    private AnimationCurve mScaleCurve;
    [SerializeField]
    private AnimationCurve mOffsetCurve;
    [SerializeField]
    UILabel mSourceLabel;

    Transform mSelfTrans;

    List<HUDTextData> mShowTextList = new List<HUDTextData>();
    Queue<HUDTextData> mChacheTextQ = new Queue<HUDTextData>();

    private void Start()
    {
        mSelfTrans = transform;
    }

    void Update()
    {
        int iCount = mShowTextList.Count;
        if (iCount > 0)
        {
            for (int i = 0; i < iCount; i++)
            {
                // Fly returns true once the entry's time is up; the entry then moves from the
                // shown list to the cache.
                if (mShowTextList[i].Fly())
                {
                    mChacheTextQ.Enqueue(mShowTextList[i]);
                    mShowTextList.Remove(mShowTextList[i]);
                    iCount--;
                }
            }
        }
    }

    public void Add(int damage, float flyTime, Vector3 startPos)
    {
        HUDTextData mData = null;
        if (mChacheTextQ.Count > 0)
        {
            mData = mChacheTextQ.Dequeue();
        }
        else
        {
            UILabel mLabel = NGUITools.AddChild(gameObject, mSourceLabel.gameObject).GetComponent<UILabel>();
            mData = new HUDTextData(mLabel, mOffsetCurve, mAlphaCurve, mScaleCurve);
        }

        if (mData != null)
        {
            // Damage is shown negated, e.g. 120 appears as -120.
            mData.Init(flyTime, -damage, startPos);
            mShowTextList.Add(mData);
        }
    }
}
class HUDTextData
{
    private UILabel label;
    private float flyTime;
    private float curTime;
    private float startTime;
    private Vector3 startFlyPos = Vector3.zero;
    private AnimationCurve offsetCurve;
    private AnimationCurve alphaCurve;
    private AnimationCurve scaleCurve;

    public HUDTextData(UILabel mLabel, AnimationCurve ocv, AnimationCurve acv, AnimationCurve scv)
    {
        this.label = mLabel;
        this.label.gameObject.SetActive(false);

        this.offsetCurve = ocv;
        this.scaleCurve = scv;
        this.alphaCurve = acv;
    }

    /// <summary>
    /// Resets position, duration and start time so a reused entry starts over; it uses scaled
    /// Time.time, so the flight pauses at time scale 0.
    /// </summary>
    public void Init(float flyTime, int flyNumber, Vector3 startPos)
    {
        this.label.transform.position = this.startFlyPos = startPos;
        this.flyTime = flyTime;
        startTime = Time.time;
        label.text = flyNumber.ToString();
        label.gameObject.SetActive(true);
    }

    /// <summary>
    /// Progress is elapsed time over flyTime, e.g. 0.3 s into a 0.6 s flight reads each curve at
    /// 0.5; scale is the curve value doubled, and the offset curve lifts the label along world up
    /// from its start. Once elapsed time exceeds flyTime, the label is hidden and true is returned.
    /// </summary>
    public bool Fly()
    {
        float ratio = 0.0f;
        if (Time.time - startTime <= flyTime)
        {
            ratio = (Time.time - startTime) / flyTime;
            label.alpha = this.alphaCurve.Evaluate(ratio);
            label.transform.localScale = Vector3.one * this.scaleCurve.Evaluate(ratio)*2;
            label.transform.position = startFlyPos + Vector3.up * offsetCurve.Evaluate(ratio);
            return false;
        }
        else
        {
            label.gameObject.SetActive(false);
            return true;
        }
    }

}
