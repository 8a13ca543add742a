using Microsoft.Maui.Handlers;

namespace Zendavia.Controls.BasicWebViewNS;

/// <summary>
/// Interface for basic WebView handler
/// </summary>
public interface IBasicWebViewHandler : IWebViewHandler
{
    bool IsInitialized { get; }
    
    /// <summary>
    /// Hides the base VirtualView with a narrower type, so the handler exposes the typed view.
    /// </summary>
    new IBasicWebView VirtualView { get; }
}
