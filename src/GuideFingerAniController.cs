/*
 * Plays a swipe tutorial: for a requested swipe direction it shows that direction's arrow
 * animation and loops a finger sprite from a start point to an end point and back. Arrow_Info ties
 * each direction to its arrow Animation, start and end transforms and arrow sprites. ExcuteGuide
 * picks the matching entry and records a real-time start that Update uses to scrub the arrow
 * animation each frame, while the TweenFinger coroutine moves and fades the finger. OnStartGame
 * hides everything and clears that start time; ShowGuideEnd hides the arrows and plays the go
 * animation.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Serializable so an array of these entries can be edited in the inspector.
/// </summary>
[Serializable]
public class Arrow_Info
{
    [SerializeField]
    public SwipeDir m_kSwipeDir;
    [SerializeField]
    public Animation m_kAni;
    [SerializeField]
    public Transform m_kStartTran;
    [SerializeField]
    public Transform m_kEndTran;
    [SerializeField]
    public UISprite[] m_arrArrows;
}

public class GuideFingerAniController : MonoBehaviour
{
    #region Parameters
    /// <summary>
    /// Seconds for the finger's forward move from start to end.
    /// </summary>
    private const float m_dTweenGoDuration = 0.5f;
    /// <summary>
    /// Seconds for the return move, shaped by the move and alpha curves.
    /// </summary>
    private const float m_dTweenBackDuration = 0.8f;
    private const float m_dTweenFingerStay = 0.6f;

    [SerializeField]
    private Arrow_Info[] m_arrInfo;
    [SerializeField]
    private UISprite m_kFinger;
    [SerializeField]
    private UISprite m_kClickEffect;
    [SerializeField]
    private AnimationCurve m_kFingerMoveCurve;
    [SerializeField]
    private AnimationCurve m_kFingerAlphaCurve;
    [SerializeField]
    private Animation m_kGuideGoAni;

    /// <summary>
    /// Real time when the current arrow animation began; 0 means no guide is running and Update
    /// does nothing.
    /// </summary>
    private float m_dAnimationStartRealTime = 0;
    private Arrow_Info m_kCurrentArrowInfo;
    private UISprite[] m_arrCurrentArrowSprites;
    #endregion

    public void OnStartGame()
    {
        for (int i = 0, iMax = m_arrInfo.Length; i < iMax; ++i)
        {
            NGUITools.SetActive(m_arrInfo[i].m_kAni.gameObject, false);
        }
        NGUITools.SetActive(m_kGuideGoAni.gameObject, false);

        m_kFinger.enabled = false;
        m_kClickEffect.enabled = false;
        m_dAnimationStartRealTime = 0;
    }

    public void ShowGuideEnd()
    {
        for (int i = 0, iMax = m_arrInfo.Length; i < iMax; ++i)
        {
            NGUITools.SetActive(m_arrInfo[i].m_kAni.gameObject, false);
        }
        NGUITools.SetActive(m_kGuideGoAni.gameObject, true);
        m_kGuideGoAni.Play();
    }

    /// <summary>
    /// If several entries share dir, the last one becomes current; if none matches, the previous
    /// entry and start time are kept.
    /// </summary>
    public void ExcuteGuide(SwipeDir dir)
    {
        NGUITools.SetActive(m_kGuideGoAni.gameObject, false);
        for (int i = 0, iMax = m_arrInfo.Length; i < iMax; ++i)
        {
            if (dir == m_arrInfo[i].m_kSwipeDir)
            {
                NGUITools.SetActive(m_arrInfo[i].m_kAni.gameObject, true);
                m_kCurrentArrowInfo = m_arrInfo[i];
                m_dAnimationStartRealTime = RealTime.time;
            }
            else
            {
                NGUITools.SetActive(m_arrInfo[i].m_kAni.gameObject, false);
            }
        }

        // Stops the finger loop of an earlier call before starting the new one, so only one
        // coroutine moves the finger.
        StopAllCoroutines();
        
        m_kFinger.enabled = true;
        m_kClickEffect.enabled = true;

        StartCoroutine(TweenFinger(m_kCurrentArrowInfo.m_kStartTran, m_kCurrentArrowInfo.m_kEndTran, dir));
    }

    /// <summary>
    /// Drives the arrow animation by hand: each frame the clip time is set to the seconds since the
    /// guide started, that pose is sampled and the clip stopped, so the pose follows RealTime
    /// whatever Time.timeScale is. The arrow sprites are then invalidated so NGUI picks up the
    /// sampled values.
    /// </summary>
    private void Update()
    {
        if (m_dAnimationStartRealTime > 0)
        {
            float dSecs = RealTime.time - m_dAnimationStartRealTime;

            m_kCurrentArrowInfo.m_kAni.Play("GuideArrowMove");
            m_kCurrentArrowInfo.m_kAni["GuideArrowMove"].time = dSecs;
            m_kCurrentArrowInfo.m_kAni.Sample();
            m_kCurrentArrowInfo.m_kAni.Stop();

            for (int wj = 0; wj < m_kCurrentArrowInfo.m_arrArrows.Length; ++wj)
            {
                m_kCurrentArrowInfo.m_arrArrows[wj].Invalidate(true);
            }
        }
    }

    /// <summary>
    /// Loops until stopped: a 0.5 s linear forward leg from start to end with the click effect
    /// shown, then a 0.8 s return leg with it hidden. Positions are re-read from the transforms at
    /// the start of every loop.
    /// </summary>
    private System.Collections.IEnumerator TweenFinger(Transform startTran, Transform endTran, SwipeDir dir)
    {
        while (true)
        {
            // 向前点准备动画
            Vector3 startPos = startTran.position;
            Vector3 endPos = endTran.position;

            m_kFinger.transform.position = startPos;
            float dStartTime = RealTime.time;
            m_kClickEffect.alpha = 1;
            m_kFinger.alpha = 1;
            while (RealTime.time - dStartTime <= m_dTweenGoDuration)
            {
                // The loop ends once more than m_dTweenGoDuration has passed, so the last frame
                // can stop short of endPos, e.g. a frame at 0.49 s leaves the finger 98% of the
                // way.
                float dRatio = (RealTime.time - dStartTime) / m_dTweenGoDuration;
                m_kFinger.transform.position = Vector3.Lerp(startPos, endPos, dRatio);
                yield return null;
            }

            // 原地执行压下
            dStartTime = RealTime.time;
            m_kClickEffect.alpha = 0;

            // 返回过程,移动
            Vector3 startPosToEndTranLocal = endTran.InverseTransformPoint(startPos);
            while (RealTime.time - dStartTime <= m_dTweenBackDuration)
            {
                float dRatio = (RealTime.time - dStartTime) / m_dTweenBackDuration;
                Vector3 pos = Vector3.Lerp(Vector3.zero, startPosToEndTranLocal, dRatio);
                float direction = 1.0f;
                // Down and Left swipes mirror the sideways offset, e.g. a curve value of 0.3
                // becomes -0.3 on x.
                if (dir == SwipeDir.Down || dir == SwipeDir.Left)
                {
                    direction = -1.0f;
                }
                pos.x += m_kFingerMoveCurve.Evaluate(dRatio) * direction;
                m_kFinger.transform.position = endTran.TransformPoint(pos);
                // The alpha curve fades the finger over the return leg.
                m_kFinger.alpha = m_kFingerAlphaCurve.Evaluate(dRatio);
                yield return null;
            }
            // One extra frame passes before the loop restarts at the start point.
            yield return null;
        }
    }
}
