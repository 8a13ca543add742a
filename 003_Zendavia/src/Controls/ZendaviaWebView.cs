using System;
using Zendavia.Controls.ZendaviaWebViewNS;
using Zendavia.Utilities.Json;

namespace Zendavia.Controls;

public class ZendaviaWebView : BasicWebView, IZendaviaWebView
{
    public event EventHandler<JavascriptMessageEventArgs>? MessageReceived;

    public IDictionary<string, string>? Headers { get; set; }

    /// <summary>
    /// Off when the hosted page brings its own navigation (the handler reads it from Headers).
    /// </summary>
    public static readonly BindableProperty IsZendaviaNavigationModuleEnabledProperty =
        BindableProperty.Create("IsZendaviaNavigationModuleEnabled", typeof(bool), typeof(ZendaviaWebView), true);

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

    /// <summary>
    /// Hands the payload to the handler, which posts it to the hosted page script.
    /// </summary>
    public void SendMessage(string payload)
    {
        Handler?.Invoke(nameof(IZendaviaWebView.SendMessage), payload);
    }

    public ZendaviaWebView()
    {
    }
}
