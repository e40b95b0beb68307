/*
 * Shows a web page inside a pop-up through a UniWebView component. Init adds the view if none
 * exists, hooks its events, starts loading and hides it. Open then shows it, or rebuilds and
 * reloads it if an earlier close left _webView null. Close and the page's close message destroy
 * the component and unhook its events. The close button, the back key and an app pause hide the
 * view and call NormalClose.
 */
using UnityEngine;
using System;

public class WebpagePopUp : WebpagePopUpDetail
{
    private UniWebView _webView;
    private string _errorMessage;

    public override int BaseUISettingState { get {
            // Combines bit flags so that the base UI draws a black mask and a box collider behind
            // the pop-up.
            return BASE_UI_SETTING_STATE.UseBlackMask | BASE_UI_SETTING_STATE.UseBoxCollider;
    } }

    public override void Init()
    {
        base.Init();
        if (UISprite_CloseButton != null)
        {
            AddUIClickEvent(UISprite_CloseButton.gameObject,OnClickClose);
        }
        _webView = this.GetComponent<UniWebView>();
        // Handlers are hooked only when the component is created here, so a UniWebView already on
        // the object keeps whatever handlers it already has.
        if (_webView == null)
        {
            _webView = gameObject.AddComponent<UniWebView>(); 
            _webView.OnReceivedMessage += OnReceivedMessage;
            _webView.OnLoadComplete += OnLoadComplete;
            _webView.OnWebViewShouldClose += OnWebViewShouldClose;
            _webView.InsetsForScreenOreitation += InsetsForScreenOreitation;

        }
        _webView.url = "https://sojump.com/jq/12510293.aspx";
        _webView.Load(); // Start loading.
        // Hiding right after Load keeps the view off screen until Open. A successful load also
        // calls Show.
        _webView.Hide();
        

    }
    public  override void Open(bool bShowOpenAnimation, Action kOnOpenSuccess)
    {
        base.Open(bShowOpenAnimation, kOnOpenSuccess);
        if (_webView != null)
        {
            _webView.Show(); // Just show the webview.
        }
        else
        {

            // Runs after a close has cleared _webView. The view is rebuilt and reloaded, and
            // OnLoadComplete shows it once the load succeeds.
            _webView = this.GetComponent<UniWebView>();
            if (_webView == null)
            {
                _webView = gameObject.AddComponent<UniWebView>();
                _webView.OnReceivedMessage += OnReceivedMessage;
                _webView.OnLoadComplete += OnLoadComplete;
                _webView.OnWebViewShouldClose += OnWebViewShouldClose;
                _webView.InsetsForScreenOreitation += InsetsForScreenOreitation;

            }
            _webView.url = "https://sojump.com/jq/12510293.aspx";
            _webView.Load(); // Start loading.
        }
    }

    private void OnLoadComplete(UniWebView webView, bool success, string errorMessage)
    {
        // A failed load leaves the view hidden and stores the error text in _errorMessage.
        if (success)
        {
            webView.Show();
        }
        else
        {
            Debug.Log("Something wrong in webview loading: " + errorMessage);
            _errorMessage = errorMessage;
        }
    }

    /// <summary>
    /// 处理从H5传过来的数据。
    /// </summary>
    private void OnReceivedMessage(UniWebView webView, UniWebViewMessage message)
    {
        Debug.Log("Received a message from native");
        Debug.Log(message.rawMessage);
        if (string.Equals(message.path, "close"))
        {
            webView.Hide();
            Destroy(webView);
            webView.OnReceivedMessage -= OnReceivedMessage;
            webView.OnLoadComplete -= OnLoadComplete;
            webView.OnWebViewShouldClose -= OnWebViewShouldClose;
            webView.InsetsForScreenOreitation -= InsetsForScreenOreitation;
            _webView = null;
        }
    }

    public void ShowAlertInWebview(float time, bool first )
    {
        // Runs the page's sample function with the time inserted into the script text, so 2.5
        // gives sample(2.5). Nothing happens when first is false.
        if (first)
        {
            _webView.EvaluatingJavaScript("sample("+time+")");
        }
    }

    /// <summary>
    /// Event delegate called when the WebView is going to close. 
    /// Return true to allow it be closed. Return false to cancel the close operation.
    /// </summary>
    /// <returns>The web view should close.</returns>
    /// <param name="webView">Web view.</param>
    bool OnWebViewShouldClose(UniWebView webView)
    {
        // Allows the close only for the view this pop-up owns, and clears _webView so that a later
        // Open builds a new one.
        if (webView == _webView)
        {
            _webView = null;
            return true;
        }
        return false;
    }

    private void OnClickClose(GameObject go)
    {
        // The close button and OnEscape take the same steps: hide the native view, then run
        // NormalClose.
        if (_webView != null)
        {
            _webView.Hide();
        }
        NormalClose();
    }


    public override void OnEscape()
    {
        base.OnEscape();
        if (_webView != null)
        {
            _webView.Hide();
        }
        NormalClose();
    }


    public override void OnApplicationPauseHandle(bool bPause) {
        base.OnApplicationPauseHandle(bPause);
        // Pausing the app closes the pop-up by the same path as the back key.
        if (bPause)
        {
            OnEscape();
        }
    }

    /// <summary>
    /// close with animation
    /// </summary>
    public override void Close(bool bShowCloseAnimation, Action kOnCloseSuccess)
    {

        // Unity's Destroy takes effect later in the frame, so the events can still be unhooked
        // from the same object before base.Close runs.
        if (_webView != null)
        {
            _webView.Hide();
            Destroy(_webView);
            _webView.OnReceivedMessage -= OnReceivedMessage;
            _webView.OnLoadComplete -= OnLoadComplete;
            _webView.OnWebViewShouldClose -= OnWebViewShouldClose;
            _webView.InsetsForScreenOreitation -= InsetsForScreenOreitation;
            _webView = null;
        }
        base.Close(bShowCloseAnimation, kOnCloseSuccess);
    }

    private UniWebViewEdgeInsets InsetsForScreenOreitation(UniWebView webView, UniWebViewOrientation orientation)
    {
        const float TEST_HEIGHT = 475;
        const float MARGIN_TOP = 186.6f;

        int toolbarHeight = (int)(UniWebViewHelper.screenHeight * 0.5f);
        // Assumes a 1136-pixel-tall reference screen. The view's width is a 475-high box scaled to
        // the real height and centred between equal side margins, with top and bottom margins of
        // 186.6 scaled the same way. On a 640×1136 screen this gives width 475, a side margin of
        // 82.5 that RoundToInt makes 82, and top and bottom margins of 187.
        float height = TEST_HEIGHT * Screen.height / 1136;
        float sideMargin = (Screen.width - height) / 2;
        int margin = Mathf.RoundToInt(MARGIN_TOP * Screen.height / 1136);
        int side = Mathf.RoundToInt(sideMargin);
        if (orientation == UniWebViewOrientation.Portrait)
        {
            return new UniWebViewEdgeInsets(margin,side,margin,side);
        }
        else
        {

            return new UniWebViewEdgeInsets(margin, side, margin, side);
        }
    }
}
