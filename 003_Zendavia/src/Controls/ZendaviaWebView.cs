using System;
using Zendavia.Controls.ZendaviaWebViewNS;
using Zendavia.Utilities.Json;

namespace Zendavia.Controls;

public class ZendaviaWebView : BasicWebView, IZendaviaWebView
{
    public event EventHandler<JavascriptMessageEventArgs>? MessageReceived;

    public void Cleanup()
    {
        // Drops every subscriber at once, so the view no longer holds references to its handlers.
        MessageReceived = null;
    }

    public void InvokeMessageReceived(string payload)
    {
        // The payload is decoded as a JSON string; a null result is passed on as an empty string.
        MessageReceived?.Invoke(this, new JavascriptMessageEventArgs(JsonUtilities.Deserialize<string>(payload) ?? ""));
    }

    public ZendaviaWebView()
    {
    }
}
