// Stand-in for the UniWebView plug-in's web view component: no page can be shown here, so it
// keeps the URL it is given and the frame (insets) it is asked to take when shown, and every Load
// ends in its load-complete event with an error.
using UnityEngine;

public class UniWebView : MonoBehaviour
{
    public delegate void LoadCompleteDelegate(UniWebView webView, bool success, string errorMessage);
    public delegate void ReceivedMessageDelegate(UniWebView webView, UniWebViewMessage message);
    public delegate bool WebViewShouldCloseDelegate(UniWebView webView);
    public delegate UniWebViewEdgeInsets InsetsForScreenOreitationDelegate(UniWebView webView, UniWebViewOrientation orientation);

    public event LoadCompleteDelegate OnLoadComplete;
    /// <summary>
    /// Raised for a message from the page; no page runs here, so it never is.
    /// </summary>
    public event ReceivedMessageDelegate OnReceivedMessage;
    /// <summary>
    /// Asked before the view closes on the device's back key; there is none here.
    /// </summary>
    public event WebViewShouldCloseDelegate OnWebViewShouldClose;
    public event InsetsForScreenOreitationDelegate InsetsForScreenOreitation;

    public string url;

    private UniWebViewEdgeInsets m_kInsets = new UniWebViewEdgeInsets(0, 0, 0, 0);
    private bool m_bShown;

    public void Load()
    {
        if (OnLoadComplete != null)
        {
            OnLoadComplete(this, false, "No web view on this platform: " + url + " was not loaded");
        }
    }

    /// <summary>
    /// Takes the frame that InsetsForScreenOreitation gives for the screen's orientation.
    /// </summary>
    public void Show()
    {
        if (InsetsForScreenOreitation != null)
        {
            UniWebViewOrientation orientation = Screen.width > Screen.height ? UniWebViewOrientation.LandScape : UniWebViewOrientation.Portrait;
            m_kInsets = InsetsForScreenOreitation(this, orientation);
        }
        m_bShown = true;
    }

    public void Hide()
    {
        m_bShown = false;
    }

    /// <summary>
    /// No page is loaded, so there is nothing to run the script in.
    /// </summary>
    public void EvaluatingJavaScript(string javaScript)
    {
    }
}
