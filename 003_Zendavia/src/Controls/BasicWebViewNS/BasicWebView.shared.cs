using Microsoft.Maui.Handlers;
using Microsoft.Maui.Platform;
using Microsoft.UI.Xaml.Controls;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Web.WebView2.Core;
using Windows.UI;

namespace Zendavia.Controls.BasicWebViewNS;

/// <summary>
/// Interface for basic WebView view that provides similar functionality to MAUI WebView
/// </summary>
public interface IBasicWebView : IWebView
{
    // All properties are already defined in IWebView
    // This interface exists to match .NET MAUI's pattern
}
