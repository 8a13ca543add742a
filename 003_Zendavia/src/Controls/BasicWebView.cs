/*
 * Subclasses WebView to expose it as an IBasicWebView, adding no behavior.
 */
using Zendavia.Controls.BasicWebViewNS;
using Microsoft.Maui.Controls;

namespace Zendavia.Controls
{
    public class BasicWebView : WebView, IBasicWebView
    {
        public BasicWebView() : base() { }     
    }
}
