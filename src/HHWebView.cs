/*
 * Shows one web page at a time in a UniWebView component on a shared "WebView" game object, and
 * hides it again. ShowWeb stores the requested margins in static fields, attaches the view's
 * handlers and loads the URL. The static webView field holds the current view, which HideWeb, a
 * page's "close" message or the view's own close request releases. The margins are kept for
 * InsetsForScreenOreitation, which the view asks for later.
 */
using System;
using UnityEngine;

public class HHWebView
{
    /// <summary>
    /// Margins from the latest ShowWeb call, read back by InsetsForScreenOreitation; later calls
    /// overwrite them.
    /// </summary>
    static int aTop = 0;
    static int aLeft = 0;
    static int aBottom = 0;
    static int aRight = 0;
    static UniWebView webView;

    public static void ShowWeb(string url, int top, int left, int bottom, int right)
    {
        aTop = top;
        aLeft = left;
        aBottom = bottom;
        aRight = right;
        GameObject webViewObject = GameObject.Find("WebView");
        if (webViewObject == null)
        {
            webViewObject = new GameObject("WebView");
        }
        // Each call adds another component; the one left by an earlier call is destroyed first,
        // so hidden views do not pile up on the "WebView" object.
        UniWebView oldView = webViewObject.GetComponent<UniWebView>();
        if (oldView != null)
        {
            UnityEngine.Object.Destroy(oldView);
        }
        webView = webViewObject.AddComponent<UniWebView>();
        webView.OnLoadComplete += OnLoadComplete;
        webView.OnReceivedMessage += OnReceivedMessage;
        webView.InsetsForScreenOreitation += InsetsForScreenOreitation;
        webView.OnWebViewShouldClose += OnWebViewShouldClose;     
        webView.CleanCache();  

        webView.toolBarShow = true;
        webView.url = url;
        webView.Load();     
        // Each new view needs these handlers before it loads, because earlier handlers were
        // attached to a view that is now destroyed.
        webView.Show(false, UniWebViewTransitionEdge.None, 0.4f, null);
    }

    public static void HideWeb()
    {
        if (webView == null)
            return;
        // Equals(null) is true for a component Unity has already destroyed, so no handlers are
        // detached from a dead object.
        if (webView.Equals(null) == true)
            return;
        webView.OnLoadComplete -= OnLoadComplete;
        webView.OnReceivedMessage -= OnReceivedMessage;
        webView.InsetsForScreenOreitation -= InsetsForScreenOreitation;
        webView.OnWebViewShouldClose -= OnWebViewShouldClose;
        webView.Hide(false, UniWebViewTransitionEdge.None, 0.4f, null);
        // Clearing the field makes a second HideWeb call return early.
        webView = null;
    }

    static void OnLoadComplete(UniWebView webView, bool success, string errorMessage)
    {
        if (success)
        {
        }
        else
        {
            Debug.Log("Something wrong in webview loading: " + errorMessage);
        }
    }

    static void OnReceivedMessage(UniWebView webView, UniWebViewMessage message)
    {
        Debug.Log(message.rawMessage);
        // Only a message whose path is exactly "close" hides the view; all other messages are only
        // logged.
        if (string.Equals(message.path, "close"))
        {
            webView.Hide(false, UniWebViewTransitionEdge.None, 0.4f, null);
            webView.OnReceivedMessage -= OnReceivedMessage;
            webView.OnLoadComplete -= OnLoadComplete;
            webView.InsetsForScreenOreitation -= InsetsForScreenOreitation;
            webView.OnWebViewShouldClose -= OnWebViewShouldClose;
            webView = null;
        }
    }

    static UniWebViewEdgeInsets InsetsForScreenOreitation(UniWebView webView, UniWebViewOrientation orientation)
    {
        // Orientation is ignored, so ShowWeb(url, 50, 0, 0, 0) gives a 50-unit top margin in every
        // orientation.
        return new UniWebViewEdgeInsets(aTop, aLeft, aBottom, aRight);
    }
    static bool OnWebViewShouldClose(UniWebView _webView)
    {
        // A request from a view other than the current one returns false, so that view stays open.
        if (webView == _webView)
        {
            webView = null;
            return true;
        }
        return false;
    } 
}
