using System;
using System.Collections;
using System.Collections.Generic;
using DescriptionAttribute = System.ComponentModel.DescriptionAttribute;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Loads pages and pop-ups from the prefab path in their enum member's Description, once each, under
/// one UI root object, and keeps them. One page is current; opening another closes it and keeps it
/// as the previous page for OpenPrePage. Pop-ups stack over the page and close when a page opens.
/// The shared mask (black sprite and full-screen collider), the top shop bar and the main score
/// panel follow the BaseUISettingState flags of the UIs on screen.
/// </summary>
public static class UIManager
{
    private const string UI_ROOT_NAME = "UIRoot";
    private const string SHOP_TOP_PREFAB_PATH = "Prefabs/UI/Shop/ShopTabTop";
    private const string MAIN_SCORE_PANEL_PREFAB_PATH = "Prefabs/UI/MainPage/MainScorePanel";

    /// <summary>
    /// Pages draw at this camera depth; pop-ups above it, each higher than the one below.
    /// </summary>
    private const int PAGE_CAMERA_DEPTH = 10;
    private const int POP_CAMERA_DEPTH_STEP = 5;

    public static BasePageUI m_kCurrentPageUI;
    public static BasePageUI m_kPrePageUI;

    private static Dictionary<UIPage, BasePageUI> m_dicPages = new Dictionary<UIPage, BasePageUI>();
    private static Dictionary<UIPop, BasePopUI> m_dicPops = new Dictionary<UIPop, BasePopUI>();
    /// <summary>
    /// Open pop-ups, the top one last.
    /// </summary>
    private static List<BasePopUI> m_arrPopStack = new List<BasePopUI>();

    private static Transform m_kUIRoot;
    private static GameObject m_kMask;
    private static ShopTabTop m_kShopTop;
    private static MainScorePanel m_kScorePanel;

    #region load

    private static Transform UIRoot
    {
        get
        {
            if (m_kUIRoot == null)
            {
                m_kUIRoot = new GameObject(UI_ROOT_NAME).transform;
            }
            return m_kUIRoot;
        }
    }

    /// <summary>
    /// The prefab path in the enum member's Description; null for a member without one.
    /// </summary>
    private static string GetPrefabPath(Enum eUI)
    {
        object[] arrAttributes = eUI.GetType().GetField(eUI.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);
        if (arrAttributes.Length == 0)
        {
            return null;
        }
        return ((DescriptionAttribute)arrAttributes[0]).Description;
    }

    /// <summary>
    /// A copy of the prefab under the UI root, active, its UI initialised; null when the member has
    /// no prefab.
    /// </summary>
    private static T LoadUI<T>(Enum eUI) where T : NewBaseUI
    {
        string strPath = GetPrefabPath(eUI);
        GameObject kPrefab = strPath == null ? null : Resources.Load(strPath, typeof(GameObject)) as GameObject;
        if (kPrefab == null)
        {
            Debug.LogError("UIManager: no prefab for " + eUI.GetType().Name + "." + eUI + " (" + strPath + ")");
            return null;
        }

        GameObject go = Object.Instantiate(kPrefab, UIRoot) as GameObject;
        go.name = kPrefab.name;
        go.SetActive(true);
        T kUI = go.GetComponent<T>();
        if (kUI == null)
        {
            Debug.LogError("UIManager: the prefab " + strPath + " carries no " + typeof(T).Name);
            Object.Destroy(go);
            return null;
        }
        kUI.Init();
        return kUI;
    }

    /// <summary>
    /// The page, loaded on first use; bLoaded tells whether this call loaded it.
    /// </summary>
    private static BasePageUI GetPage(UIPage ePage, out bool bLoaded)
    {
        BasePageUI kPage;
        bLoaded = false;
        if (!m_dicPages.TryGetValue(ePage, out kPage) || kPage == null)
        {
            kPage = LoadUI<BasePageUI>(ePage);
            m_dicPages[ePage] = kPage;
            bLoaded = kPage != null;
        }
        return kPage;
    }

    private static BasePopUI GetPop(UIPop ePop, out bool bLoaded)
    {
        BasePopUI kPop;
        bLoaded = false;
        if (!m_dicPops.TryGetValue(ePop, out kPop) || kPop == null)
        {
            kPop = LoadUI<BasePopUI>(ePop);
            m_dicPops[ePop] = kPop;
            bLoaded = kPop != null;
        }
        return kPop;
    }

    /// <summary>
    /// The page, loaded if needed; a page loaded here stays closed until opened.
    /// </summary>
    public static T Get<T>(UIPage ePage) where T : BasePageUI
    {
        bool bLoaded;
        BasePageUI kPage = GetPage(ePage, out bLoaded);
        if (bLoaded)
        {
            kPage.gameObject.SetActive(false);
        }
        return kPage as T;
    }

    /// <summary>
    /// The pop-up, loaded if needed; a pop-up loaded here stays closed until popped.
    /// </summary>
    public static T Get<T>(UIPop ePop) where T : BasePopUI
    {
        bool bLoaded;
        BasePopUI kPop = GetPop(ePop, out bLoaded);
        if (bLoaded)
        {
            kPop.gameObject.SetActive(false);
        }
        return kPop as T;
    }

    #endregion

    #region pages

    public static void Open(UIPage ePage, Action kOnOpenSuccess = null)
    {
        bool bLoaded;
        BasePageUI kPage = GetPage(ePage, out bLoaded);
        if (kPage != null)
        {
            OpenPage(kPage, kOnOpenSuccess);
        }
    }

    /// <summary>
    /// Goes back to the page kept by the last page change; nothing happens when there is none.
    /// </summary>
    public static void OpenPrePage(Action kOnOpenSuccess = null)
    {
        if (m_kPrePageUI != null)
        {
            OpenPage(m_kPrePageUI, kOnOpenSuccess);
        }
    }

    /// <summary>
    /// The pop-ups open over the page close with it: a pop-up that sends the player to another
    /// page (a notice's go button, an achievement's jump) does not stay over that page.
    /// </summary>
    private static void OpenPage(BasePageUI kPage, Action kOnOpenSuccess)
    {
        for (int i = m_arrPopStack.Count - 1; i >= 0; i--)
        {
            BasePopUI kPop = m_arrPopStack[i];
            m_arrPopStack.RemoveAt(i);
            if (kPop != null)
            {
                kPop.Close(false, null);
            }
        }

        BasePageUI kClosing = null;
        if (m_kCurrentPageUI != null && m_kCurrentPageUI != kPage)
        {
            kClosing = m_kCurrentPageUI;
            m_kPrePageUI = kClosing;
            kClosing.Close(true, null);
        }

        m_kCurrentPageUI = kPage;
        kPage.CameraDepth = PAGE_CAMERA_DEPTH;
        SetPageSharedUI(kPage);
        // A page closing with its close animation stays on screen, and what its scripts do in the
        // next frame comes first (BuildingItem.StartBuildAnim waits a frame after opening the main
        // page, then pops over it): the new page opens at the end of the next frame.
        if (kClosing != null && kClosing.gameObject.activeSelf)
        {
            kClosing.StartCoroutine(OpenNextFrame(kPage, kOnOpenSuccess));
            return;
        }
        kPage.Open(true, kOnOpenSuccess);
        RefreshMask();
    }

    private static IEnumerator OpenNextFrame(BasePageUI kPage, Action kOnOpenSuccess)
    {
        yield return null;
        yield return new WaitForEndOfFrame();
        if (m_kCurrentPageUI == kPage)
        {
            kPage.Open(true, kOnOpenSuccess);
            RefreshMask();
        }
    }

    /// <summary>
    /// Closes the current page and keeps it as the previous page; no page is current afterwards.
    /// </summary>
    public static void CloseCurrentPage(Action kOnCloseSuccess = null)
    {
        BasePageUI kPage = m_kCurrentPageUI;
        if (kPage == null)
        {
            if (kOnCloseSuccess != null)
            {
                kOnCloseSuccess();
            }
            return;
        }

        m_kPrePageUI = kPage;
        m_kCurrentPageUI = null;
        kPage.Close(true, kOnCloseSuccess);
        RefreshMask();
    }

    /// <summary>
    /// True while the page is loaded and shown.
    /// </summary>
    public static bool IsPageActive(UIPage ePage)
    {
        BasePageUI kPage;
        return m_dicPages.TryGetValue(ePage, out kPage) && kPage != null && kPage.gameObject.activeSelf;
    }

    /// <summary>
    /// Moves the top shop bar and the main score panel under the page when its flags ask for
    /// them, anchored to the page's camera, and hides the ones it does not use.
    /// </summary>
    private static void SetPageSharedUI(BasePageUI kPage)
    {
        int iState = kPage.BaseUISettingState;

        if ((iState & BASE_UI_SETTING_STATE.ShowTopShopUI) != 0)
        {
            if (m_kShopTop == null)
            {
                m_kShopTop = LoadSharedUI<ShopTabTop>(SHOP_TOP_PREFAB_PATH);
            }
            m_kShopTop.transform.parent = kPage.transform;
            m_kShopTop.Container = kPage;
            m_kShopTop.BackButtonClickAction = kPage.OnShopTopBackButtonClick;
            m_kShopTop.SetCamera(kPage.OwnCamera);
            NGUITools.SetActive(m_kShopTop.gameObject, true);
        }
        else if (m_kShopTop != null)
        {
            NGUITools.SetActive(m_kShopTop.gameObject, false);
        }

        if ((iState & BASE_UI_SETTING_STATE.ShowMainScoreUI) != 0)
        {
            if (m_kScorePanel == null)
            {
                m_kScorePanel = LoadSharedUI<MainScorePanel>(MAIN_SCORE_PANEL_PREFAB_PATH);
            }
            m_kScorePanel.transform.parent = kPage.transform;
            m_kScorePanel.ParentUI = kPage;
            m_kScorePanel.InitCamera(kPage.OwnCamera);
            kPage.m_kScorePanel = m_kScorePanel;
            NGUITools.SetActive(m_kScorePanel.gameObject, true);
        }
        else if (m_kScorePanel != null)
        {
            NGUITools.SetActive(m_kScorePanel.gameObject, false);
        }
    }

    private static T LoadSharedUI<T>(string strPath) where T : Component
    {
        GameObject kPrefab = Resources.Load(strPath, typeof(GameObject)) as GameObject;
        GameObject go = Object.Instantiate(kPrefab, UIRoot) as GameObject;
        go.name = kPrefab.name;
        go.SetActive(true);
        return go.GetComponent<T>();
    }

    #endregion

    #region pop-ups

    /// <summary>
    /// Opens the pop-up on top of the others (moving it to the top if it is already open), then
    /// calls kOnOpenSuccess.
    /// </summary>
    public static void Pop(UIPop ePop, Action kOnOpenSuccess = null)
    {
        bool bLoaded;
        BasePopUI kPop = GetPop(ePop, out bLoaded);
        if (kPop == null)
        {
            return;
        }

        m_arrPopStack.Remove(kPop);
        m_arrPopStack.Add(kPop);
        kPop.CameraDepth = PAGE_CAMERA_DEPTH + m_arrPopStack.Count * POP_CAMERA_DEPTH_STEP;
        kPop.Open(true, kOnOpenSuccess);
        RefreshMask();
    }

    /// <summary>
    /// Closes the pop-up and takes it off the stack, with its close animation unless force; kOnCloseSuccess
    /// runs once it has closed. A pop-up no longer on the stack is left as it is: the pop-ups whose
    /// Close calls UnPop(this) come back here from that Close.
    /// </summary>
    public static void UnPop(BasePopUI kPop, Action kOnCloseSuccess = null, bool force = false)
    {
        if (!m_arrPopStack.Remove(kPop))
        {
            return;
        }
        kPop.Close(!force, kOnCloseSuccess);
        RefreshMask();
    }

    /// <summary>
    /// The open pop-up on top; pop-ups closed without UnPop (or destroyed) leave the stack here.
    /// </summary>
    private static BasePopUI TopPop()
    {
        for (int i = m_arrPopStack.Count - 1; i >= 0; i--)
        {
            BasePopUI kPop = m_arrPopStack[i];
            if (kPop != null && kPop.gameObject.activeSelf)
            {
                return kPop;
            }
            m_arrPopStack.RemoveAt(i);
        }
        return null;
    }

    #endregion

    /// <summary>
    /// The back key: to the top pop-up, else to the current page.
    /// </summary>
    public static void OnEscape()
    {
        BasePopUI kTop = TopPop();
        if (kTop != null)
        {
            kTop.OnEscape();
        }
        else if (m_kCurrentPageUI != null)
        {
            m_kCurrentPageUI.OnEscape();
        }
    }

    #region mask

    /// <summary>
    /// Puts the shared mask under the topmost open UI that asks for the black mask or the box
    /// collider, with only the parts it asks for; hides it when none does.
    /// </summary>
    private static void RefreshMask()
    {
        NewBaseUI kOwner = null;
        TopPop();
        for (int i = m_arrPopStack.Count - 1; i >= 0 && kOwner == null; i--)
        {
            if (m_arrPopStack[i].gameObject.activeSelf && UsesMask(m_arrPopStack[i]))
            {
                kOwner = m_arrPopStack[i];
            }
        }
        if (kOwner == null && m_kCurrentPageUI != null && m_kCurrentPageUI.gameObject.activeSelf && UsesMask(m_kCurrentPageUI))
        {
            kOwner = m_kCurrentPageUI;
        }

        if (kOwner == null)
        {
            if (m_kMask != null)
            {
                m_kMask.SetActive(false);
            }
            return;
        }

        if (m_kMask == null)
        {
            m_kMask = CreateMask();
        }
        int iState = kOwner.BaseUISettingState;
        m_kMask.transform.parent = kOwner.transform;
        m_kMask.transform.SetAsFirstSibling();
        m_kMask.GetComponent<UISprite>().enabled = (iState & BASE_UI_SETTING_STATE.UseBlackMask) != 0;
        m_kMask.GetComponent<BoxCollider>().enabled = (iState & BASE_UI_SETTING_STATE.UseBoxCollider) != 0;
        m_kMask.SetActive(true);
    }

    private static bool UsesMask(NewBaseUI kUI)
    {
        return (kUI.BaseUISettingState & (BASE_UI_SETTING_STATE.UseBlackMask | BASE_UI_SETTING_STATE.UseBoxCollider)) != 0;
    }

    /// <summary>
    /// A full-screen black sprite at half alpha with a collider; a click on it goes to
    /// OnClickAnyWhere of the UI it lies under.
    /// </summary>
    private static GameObject CreateMask()
    {
        GameObject go = new GameObject("UIMask");
        go.transform.parent = UIRoot;
        UISprite kSprite = go.AddComponent<UISprite>();
        kSprite.color = new Color(0f, 0f, 0f, 0.5f);
        kSprite.depth = -1;
        go.AddComponent<BoxCollider>();
        UIEventListener.Get(go).onClick = delegate(GameObject kClicked)
        {
            NewBaseUI kOwner = kClicked.transform.parent == null ? null : kClicked.transform.parent.GetComponent<NewBaseUI>();
            if (kOwner != null)
            {
                kOwner.OnClickAnyWhere(kClicked);
            }
        };
        return go;
    }

    #endregion
}
