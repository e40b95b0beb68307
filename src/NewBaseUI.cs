using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Base of every page and pop-up. UIManager loads the UI once, calls Init once, then Open and Close
/// as the player moves around. Each UI draws with its own camera, whose depth UIManager sets by
/// stacking order.
/// </summary>
public class NewBaseUI : MonoBehaviour
{
    [SerializeField]
    protected Camera mCamera;

    /// <summary>
    /// While true, clicks wired with AddUIClickEvent or AddUIPressEvent are dropped (during an
    /// animation, for example).
    /// </summary>
    protected bool m_bStopUIEvent = false;

    /// <summary>
    /// Every tween of the UI, gathered by Open. Open plays the Open and Default ones forward; Close
    /// replays the Close ones and runs the Default ones backwards.
    /// </summary>
    protected UITweener[] tweens = new UITweener[0];

    /// <summary>
    /// Seconds the close animation lasts: the longest delay plus duration of the tweens Close
    /// plays. The UI hides when it is over.
    /// </summary>
    protected float TweenCloseDelay = 0f;

    private Coroutine m_kCloseRoutine;

    /// <summary>
    /// Runs while the open animation plays; a click on the collider behind the UI skips it.
    /// </summary>
    private Coroutine m_kOpenRoutine;

    public bool CanClick
    {
        get { return !m_bStopUIEvent; }
    }

    /// <summary>
    /// BASE_UI_SETTING_STATE flags; the base uses none of the shared pieces.
    /// </summary>
    public virtual int BaseUISettingState
    {
        get { return 0; }
    }

    public virtual int CameraDepth
    {
        get { return (int)mCamera.depth; }
        set { mCamera.depth = value; }
    }

    /// <summary>
    /// The camera UIManager hands to the shared pieces it shows with this UI.
    /// </summary>
    internal Camera OwnCamera
    {
        get { return mCamera; }
    }

    /// <summary>
    /// Runs once after loading. The sub-UIs inside learn their parent here, so they can ask it
    /// CanClick.
    /// </summary>
    public virtual void Init()
    {
        BaseSubUI[] arrSubUIs = GetComponentsInChildren<BaseSubUI>(true);
        for (int i = 0; i < arrSubUIs.Length; i++)
        {
            arrSubUIs[i].ParentUI = this;
        }
    }

    /// <summary>
    /// Override to fill the UI from data; the base does nothing.
    /// </summary>
    public virtual void FillUIData() {}

    /// <summary>
    /// Shows the UI, starts its open animation when asked, then calls kOnOpenSuccess.
    /// </summary>
    public virtual void Open(bool bShowOpenAnimation, Action kOnOpenSuccess)
    {
        if (m_kCloseRoutine != null)
        {
            StopCoroutine(m_kCloseRoutine);
            m_kCloseRoutine = null;
        }
        NGUITools.SetActive(gameObject, true);

        // Gathered on each open, so the shared pieces UIManager has just put under the UI take part.
        tweens = GetComponentsInChildren<UITweener>(true);
        TweenCloseDelay = 0f;
        for (int i = 0; i < tweens.Length; i++)
        {
            if (tweens[i].tweenType == UITweener.TweenType.Close || tweens[i].tweenType == UITweener.TweenType.Default)
            {
                TweenCloseDelay = Mathf.Max(TweenCloseDelay, tweens[i].delay + tweens[i].duration);
            }
        }

        if (bShowOpenAnimation)
        {
            float dOpenTime = 0f;
            for (int i = 0; i < tweens.Length; i++)
            {
                UITweener t = tweens[i];
                if (IsOpenTween(t))
                {
                    t.ResetToBeginning();
                    t.PlayForward(false);
                    dOpenTime = Mathf.Max(dOpenTime, t.delay + t.duration);
                }
            }
            if (dOpenTime > 0f)
            {
                m_kOpenRoutine = StartCoroutine(OpenThread(dOpenTime));
            }
        }
        if (kOnOpenSuccess != null)
        {
            kOnOpenSuccess();
        }
    }

    private static bool IsOpenTween(UITweener t)
    {
        return t.tweenType == UITweener.TweenType.Open || t.tweenType == UITweener.TweenType.Default;
    }

    private IEnumerator OpenThread(float dOpenTime)
    {
        yield return StartCoroutine(pTween.To(dOpenTime, null, null, true));
        m_kOpenRoutine = null;
    }

    /// <summary>
    /// Called after a click skipped the open animation, its tweens already at their end; the base
    /// does nothing.
    /// </summary>
    protected virtual void OnSkipOpenThreadFinish() {}

    /// <summary>
    /// Hides the UI, after its close animation when asked and it has one, then calls
    /// kOnCloseSuccess.
    /// </summary>
    public virtual void Close(bool bShowCloseAnimation, Action kOnCloseSuccess)
    {
        if (m_kOpenRoutine != null)
        {
            StopCoroutine(m_kOpenRoutine);
            m_kOpenRoutine = null;
        }
        if (!bShowCloseAnimation || TweenCloseDelay <= 0f || !gameObject.activeInHierarchy)
        {
            Hide(kOnCloseSuccess);
            return;
        }

        for (int i = 0; i < tweens.Length; i++)
        {
            UITweener t = tweens[i];
            if (t.tweenType == UITweener.TweenType.Close)
            {
                t.ResetToBeginning();
                t.PlayForward(false);
            }
            else if (t.tweenType == UITweener.TweenType.Default)
            {
                t.PlayReverse();
            }
        }
        m_kCloseRoutine = StartCoroutine(HideAfterCloseAnimation(kOnCloseSuccess));
    }

    private IEnumerator HideAfterCloseAnimation(Action kOnCloseSuccess)
    {
        yield return StartCoroutine(pTween.To(TweenCloseDelay, null, null, true));
        m_kCloseRoutine = null;
        Hide(kOnCloseSuccess);
    }

    private void Hide(Action kOnCloseSuccess)
    {
        NGUITools.SetActive(gameObject, false);
        if (kOnCloseSuccess != null)
        {
            kOnCloseSuccess();
        }
    }

    /// <summary>
    /// The back key, sent by UIManager to the top pop-up or else the current page; the base does
    /// nothing.
    /// </summary>
    public virtual void OnEscape() {}

    /// <summary>
    /// A click on the full-screen collider behind this UI (UseBoxCollider). While the open
    /// animation plays, the base ends it at once and calls OnSkipOpenThreadFinish.
    /// </summary>
    public virtual void OnClickAnyWhere(GameObject go)
    {
        if (m_kOpenRoutine == null)
        {
            return;
        }
        StopCoroutine(m_kOpenRoutine);
        m_kOpenRoutine = null;
        for (int i = 0; i < tweens.Length; i++)
        {
            if (IsOpenTween(tweens[i]))
            {
                tweens[i].Sample(1f, true);
                tweens[i].enabled = false;
            }
        }
        OnSkipOpenThreadFinish();
    }

    /// <summary>
    /// The engine's message when the app goes to the background (true) or comes back (false).
    /// </summary>
    void OnApplicationPause(bool bPause)
    {
        OnApplicationPauseHandle(bPause);
    }

    /// <summary>
    /// Override to react to the app going to the background or coming back; the base does nothing.
    /// </summary>
    public virtual void OnApplicationPauseHandle(bool bPause) {}

    protected void AddUIClickEvent(GameObject go, Action kOnClick)
    {
        UIEventListener.Get(go).onClick = delegate(GameObject kClicked)
        {
            if (CanClick)
            {
                kOnClick();
            }
        };
    }

    protected void AddUIClickEvent(GameObject go, Action<GameObject> kOnClick)
    {
        UIEventListener.Get(go).onClick = delegate(GameObject kClicked)
        {
            if (CanClick)
            {
                kOnClick(kClicked);
            }
        };
    }

    protected void AddUIPressEvent(GameObject go, Action<bool> kOnPress)
    {
        UIEventListener.Get(go).onPress = delegate(GameObject kPressed, bool bPressed)
        {
            if (CanClick)
            {
                kOnPress(bPressed);
            }
        };
    }
}
