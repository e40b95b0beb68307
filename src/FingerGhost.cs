/*
 * Leaves a fading trail of finger copies behind an object that a TweenPosition moves. On enable it
 * rewinds the tween, stops running coroutines and hides live copies, then waits one end-of-frame
 * and starts a pTween run of mRunTime that drops a copy at this object's position whenever the
 * accumulated change in the tween value reaches mIntervalTime. Copies come from a pool:
 * GetOneFinger reuses or instantiates one and starts its FingerGhostDisappear fade, whose end
 * callback returns it to the pool. When a run ends, every live copy is pooled and the cycle
 * restarts.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class FingerGhost : MonoBehaviour
{
    public GameObject mFingerPrefab;
    public float mRunTime;
    public float mOneLiveTime;
    public float mIntervalTime;

    List<GameObject> mUseFingerList = new List<GameObject>();
    List<GameObject> mNoUseFingerList = new List<GameObject>();
    public bool IgnoreTimeScale = true;

    GameObject GetOneFinger()
    {
        GameObject tObj = null;
        if (mNoUseFingerList.Count <= 0)
        {
            tObj = Instantiate(mFingerPrefab);
            // A copy is parented to this object's parent, not to this object, so it stays where it
            // was dropped while this object keeps moving.
            tObj.transform.parent = transform.parent;
        }
        else
        {
            tObj = mNoUseFingerList[0];// 有的话从缓存中拿出一只手指
            mNoUseFingerList.RemoveAt(0);
        }
        tObj.SetActive(true);
        tObj.transform.localScale = Vector3.one;
        FingerGhostDisappear tController = tObj.GetComponent<FingerGhostDisappear>();// 把管理它消失的控制组件拿下来,并开始消失协程
        if (tController == null)
        {
            tController = tObj.AddComponent<FingerGhostDisappear>();
        }
        // Starts or restarts the fade; when it ends, Disappear receives this copy and moves it
        // back to the unused list.
        tController.StartDisappear(mOneLiveTime, Disappear, IgnoreTimeScale);
        mUseFingerList.Add(tObj);
        return tObj;
    }

    void Disappear(GameObject obj)
    {
        obj.SetActive(false);
        mNoUseFingerList.Add(obj);
        mUseFingerList.Remove(obj);
    }

    /// <summary>
    /// Pools every live copy at once, so no copies from an earlier run stay visible when a new run
    /// starts.
    /// </summary>
    void DisappearAll()
    {
        for (int i = 0; i < mUseFingerList.Count; ++i)
        {
            mUseFingerList[i].SetActive(false);
            mNoUseFingerList.Add(mUseFingerList[i]);
        }
        mUseFingerList.Clear();
    }

    IEnumerator WaitForOneFrame()
    {
        // 等一帧后再激活开启拖尾,确保tween组件已经执行它的onenable了
        yield return new WaitForEndOfFrame();
        CreateGhost();
    }

    void CreateGhost()
    {
        float runTime = 0;
        float totleTime = 0;
        StartCoroutine(pTween.To(mRunTime,
           (v) =>
           {
               // e.g. with mIntervalTime 0.1 and v rising 0.04 per update, runTime goes 0.04,
               // 0.08, 0.12 and the fourth update drops a copy. totleTime is not updated on a
               // dropping update, so the next delta also covers that update's progress.
               if (runTime >= mIntervalTime)
               {
                   GameObject tFinger = GetOneFinger();
                   tFinger.transform.position = transform.position;
                   runTime = 0;
               }
               else
               {
                   runTime += (v - totleTime);
                   totleTime = v;
               }
           },
           () =>
           {
               DisappearAll();
               // Restarts the cycle after one frame, so the trail repeats for as long as the
               // object stays enabled.
               StartCoroutine("WaitForOneFrame");
           }, IgnoreTimeScale));
    }

    void OnEnable()
    {
        TweenPosition tTween = GetComponent<TweenPosition>();
        // Rewinds the movement so trail and motion begin together; StopAllCoroutines ends a
        // previous run before a new one is scheduled.
        tTween.ResetToBeginning();
        StopAllCoroutines();
        DisappearAll();
        StartCoroutine("WaitForOneFrame");
    }
}
