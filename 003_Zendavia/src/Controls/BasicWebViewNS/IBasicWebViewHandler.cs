using Microsoft.Maui.Handlers;

namespace Zendavia.Controls.BasicWebViewNS;

public interface IBasicWebViewHandler : IWebViewHandler
{
    bool IsInitialized { get; }
    
    /// <summary>
    /// Hides the base VirtualView with a narrower type, so the handler exposes the typed view.
    /// </summary>
    new IBasicWebView VirtualView { get; }
}
