using Zendavia.Controls.BasicWebViewNS;

namespace Zendavia.Controls.ZendaviaWebViewNS;

/// <summary>
/// Web view contract that exchanges string messages with hosted page script, on top of the basic
/// web view.
/// </summary>
public interface IZendaviaWebView : IBasicWebView
{
    /// <summary>
    /// Raised for each incoming message payload; InvokeMessageReceived raises it too.
    /// </summary>
    event EventHandler<JavascriptMessageEventArgs> MessageReceived;

    void Cleanup();

    void SendMessage(string payload);

    void InvokeMessageReceived(string payload);

    /// <summary>
    /// Request headers of the hosted page, when it gave any; null otherwise.
    /// </summary>
    IDictionary<string, string>? Headers { get; }

    void SetValue(BindableProperty property, object value);
}
