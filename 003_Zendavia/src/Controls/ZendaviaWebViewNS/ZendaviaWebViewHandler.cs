/*
 * Windows web view handler that extends the basic handler with request proxying and a script
 * bridge to native code. ConnectHandler resolves the logging and HTTP services and creates the
 * proxy. OnWebViewInitialized starts the proxy once CoreWebView2 exists, tags the user agent and
 * injects a script function that posts messages back. Those messages arrive in
 * OnWebMessageReceived and are passed to the virtual view. DisconnectHandler undoes the
 * subscriptions before the base teardown.
 */
using Zendavia.Controls.BasicWebViewNS;
using Zendavia.Controls.ZendaviaWebViewNS.Proxies;
using Zendavia.Environmental;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace Zendavia.Controls.ZendaviaWebViewNS;


public class ZendaviaWebViewHandler : BasicWebViewHandler, IZendaviaWebViewHandler
{
    private const string _javascriptFunctionName = "postNativeMessage";
    private const string _javascriptFunction =
        $$"""
           function postNativeMessage(payload) {
             window.chrome.webview.postMessage(payload);
           }
           """;

    private ZendaviaWebViewProxy? _proxy;
    private IHttpClientFactory? _httpClientFactory;
    private ILogger? _logger;

    public ZendaviaWebViewHandler() : base(ZendaviaMapper, ZendaviaCommandMapper)
    {
    }

    public new IZendaviaWebView VirtualView => (IZendaviaWebView)base.VirtualView;

    /// <summary>
    /// Extends the base property mapper; Source is handled by the basic source mapping.
    /// </summary>
    public static readonly IPropertyMapper<IZendaviaWebView, IZendaviaWebViewHandler> ZendaviaMapper =
        new PropertyMapper<IZendaviaWebView, IZendaviaWebViewHandler>(Mapper)
        {
            [nameof(IZendaviaWebView.Source)] = MapZendaviaSource,
        };

    public static readonly CommandMapper<IZendaviaWebView, IZendaviaWebViewHandler> ZendaviaCommandMapper =
        new CommandMapper<IZendaviaWebView, IZendaviaWebViewHandler>(CommandMapper)
        {
            [nameof(IZendaviaWebView.SendMessage)] = MapSendMessage,
        };

    public static void MapZendaviaSource(IZendaviaWebViewHandler handler, IZendaviaWebView webView)
    {
        MapBasicSource(handler, webView);
    }

    public static void MapSendMessage(IZendaviaWebViewHandler handler, IZendaviaWebView virtualView, object? arg)
    {
    }

    protected override Microsoft.UI.Xaml.Controls.WebView2 CreatePlatformView()
    {
        return new Microsoft.Maui.Platform.MauiWebView(this);
    }

    protected override void ConnectHandler(Microsoft.UI.Xaml.Controls.WebView2 platformView)
    {
        base.ConnectHandler(platformView);
        // OnWebViewInitialized and DisconnectHandler dereference the proxy created here, so it
        // must exist before either of them runs.
        var loggerFactory = MauiContext.Services.GetRequiredService<ILoggerFactory>();
        _httpClientFactory = MauiContext.Services.GetRequiredService<IHttpClientFactory>();
        _logger = loggerFactory.CreateLogger<ZendaviaWebViewHandler>();
        _proxy = new ZendaviaWebViewProxy(_httpClientFactory, loggerFactory);

        platformView.WebMessageReceived += OnWebMessageReceived;
    }

    protected override void DisconnectHandler(Microsoft.UI.Xaml.Controls.WebView2 platformView)
    {
        // Cleans up the virtual view, stops proxying and unsubscribes before the base handler
        // tears down the platform view.
        VirtualView.Cleanup();
        _proxy!.StopIntercepting(platformView.CoreWebView2);
        platformView.WebMessageReceived -= OnWebMessageReceived;

        base.DisconnectHandler(platformView);
    }

    protected override void OnWebViewInitialized(Microsoft.UI.Xaml.Controls.WebView2 platformView)
    {
        var coreWebView = platformView.CoreWebView2;

        var userAgent = coreWebView.Settings.UserAgent;

        // The contains check keeps the marker from being appended twice if initialization repeats.
        if (!string.IsNullOrWhiteSpace(userAgent) && !userAgent.Contains("zendavia-embedded", StringComparison.OrdinalIgnoreCase))
        {
            coreWebView.Settings.UserAgent = $"{userAgent} zendavia-embedded";
        }
        
        // Filters can be added only once CoreWebView2 exists, so interception starts here rather
        // than in ConnectHandler.
        _proxy!.StartIntercepting(coreWebView);

        // The injected function is defined in every new document. The continuation runs only when
        // injection faults, and it only logs.
        coreWebView.AddScriptToExecuteOnDocumentCreatedAsync(_javascriptFunction).AsTask().ContinueWith(
            t => _logger?.LogError(t.Exception, "Failed to inject JS bridge"),
            TaskContinuationOptions.OnlyOnFaulted
        );

        base.OnWebViewInitialized(platformView);
    }

    private void OnJavascriptMessageReceived(object sender, JavascriptMessageEventArgs args)
    {
        if (VirtualView.Headers != null)
        {
#pragma warning disable
            var hasNavigationHeaders = VirtualView.Headers.ContainsKey("X-LormeDor-HasNavigation");
#pragma warning restore
            VirtualView.SetValue(ZendaviaWebView.IsZendaviaNavigationModuleEnabledProperty, !hasNavigationHeaders);
        }

        VirtualView.InvokeMessageReceived(args.Payload);
    }

    private void OnWebMessageReceived(Microsoft.UI.Xaml.Controls.WebView2 sender, Microsoft.Web.WebView2.Core.CoreWebView2WebMessageReceivedEventArgs args)
    {
        // WebMessageAsJson passes the message JSON-encoded, so a posted string arrives wrapped in
        // quotes.
        VirtualView.InvokeMessageReceived(args.WebMessageAsJson);
    }
}
