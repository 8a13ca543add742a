using Zendavia.Controls.BasicWebViewNS;
using Microsoft.Maui.Handlers;

namespace Zendavia.Controls.ZendaviaWebViewNS;

/// <summary>
/// Handler contract that joins the basic and MAUI web view handlers with a typed view.
/// </summary>
public interface IZendaviaWebViewHandler : IBasicWebViewHandler, IWebViewHandler
{
	/// <summary>
	/// Narrows the handler's view to the Zendavia web view type.
	/// </summary>
	IZendaviaWebView VirtualView { get; }
}
