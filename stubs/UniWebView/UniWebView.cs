// Stand-in for the web-view plug-in (UniWebView): it shows no page. It keeps its url, shown state
// and insets (asked for when shown); on the frame after Load it fetches the address as WWW does and
// reports the load as complete or failed with the error's message, or, for a uniwebview://<path>?...
// address, delivers it as a message with that path. While shown, the back key (Escape) asks
// OnWebViewShouldClose and hides the view when it answers true.
using System;
using UnityEngine;

public enum UniWebViewOrientation { Portrait, LandScape }

public enum UniWebViewTransitionEdge { None, Top, Left, Bottom, Right }

public struct UniWebViewEdgeInsets
{
    public int top, left, bottom, right;
    public UniWebViewEdgeInsets(int aTop, int aLeft, int aBottom, int aRight)
    {
        top = aTop;
        left = aLeft;
        bottom = aBottom;
        right = aRight;
    }
}

public struct UniWebViewMessage
{
    public string rawMessage;
    public string path;

    public UniWebViewMessage(string rawMessage)
    {
        this.rawMessage = rawMessage;
        string rest = rawMessage.Substring(rawMessage.IndexOf("://") + 3);
        int query = rest.IndexOf('?');
        path = query < 0 ? rest : rest.Substring(0, query);
    }
}

public class UniWebView : MonoBehaviour
{
    public delegate void LoadCompleteDelegate(UniWebView webView, bool success, string errorMessage);
    public delegate void ReceivedMessageDelegate(UniWebView webView, UniWebViewMessage message);
    public delegate UniWebViewEdgeInsets InsetsForScreenOrientationDelegate(UniWebView webView, UniWebViewOrientation orientation);
    public delegate bool WebViewShouldCloseDelegate(UniWebView webView);

    public event LoadCompleteDelegate OnLoadComplete;
    public event ReceivedMessageDelegate OnReceivedMessage;
    public event InsetsForScreenOrientationDelegate InsetsForScreenOreitation;
    public event WebViewShouldCloseDelegate OnWebViewShouldClose;

    public string url;
    public bool toolBarShow;
    public bool shown;
    public UniWebViewEdgeInsets insets;
    private string loading;

    public void Load() { loading = url; }
    public void CleanCache() { }

    public void Show(bool fade, UniWebViewTransitionEdge direction, float duration, Action finishAction)
    {
        shown = true;
        if (InsetsForScreenOreitation != null) insets = InsetsForScreenOreitation(this, UniWebViewOrientation.Portrait);
    }

    public void Hide(bool fade, UniWebViewTransitionEdge direction, float duration, Action finishAction)
    {
        shown = false;
    }

    void Update()
    {
        if (shown && Input.GetKeyDown(KeyCode.Escape) && OnWebViewShouldClose != null && OnWebViewShouldClose(this))
        {
            Hide(false, UniWebViewTransitionEdge.None, 0, null);
        }
        string address = loading;
        loading = null;
        if (address == null) return;
        if (address.StartsWith("uniwebview://"))
        {
            if (OnReceivedMessage != null) OnReceivedMessage(this, new UniWebViewMessage(address));
        }
        else if (OnLoadComplete != null)
        {
            WWW page = new WWW(address);
            System.Threading.SpinWait.SpinUntil(() => page.isDone);
            OnLoadComplete(this, page.error == null, page.error);
        }
    }
}
