using System;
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
    /// Shows the UI, then calls kOnOpenSuccess. The open animation is not played by the base.
    /// </summary>
    public virtual void Open(bool bShowOpenAnimation, Action kOnOpenSuccess)
    {
        NGUITools.SetActive(gameObject, true);
        if (kOnOpenSuccess != null)
        {
            kOnOpenSuccess();
        }
    }

    /// <summary>
    /// Hides the UI, then calls kOnCloseSuccess.
    /// </summary>
    public virtual void Close(bool bShowCloseAnimation, Action kOnCloseSuccess)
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
    /// A click on the full-screen collider behind this UI (UseBoxCollider); the base does nothing.
    /// </summary>
    public virtual void OnClickAnyWhere(GameObject go) {}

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
