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

#region Handler

#region Basic Handler

/// <summary>
/// Basic WebView handler that handles CoreWebView2 initialization, environment creation and lifecycle management
/// </summary>
public class BasicWebViewHandler : WebViewHandler, IBasicWebViewHandler
{
    public static readonly new IPropertyMapper<IBasicWebView, IBasicWebViewHandler> Mapper =
        new PropertyMapper<IBasicWebView, IBasicWebViewHandler>(WebViewHandler.Mapper)
        {
            [nameof(IBasicWebView.Source)] = MapBasicSource
        };

    public static readonly new CommandMapper<IBasicWebView, IBasicWebViewHandler> CommandMapper =
        new(WebViewHandler.CommandMapper)
        {
        };

    bool _isInitialized;
    ILogger? _logger;
    private Windows.UI.Color _originalBackgroundColor = default;
    
    // Fixed WebView2 cache directory path
    private static string _userDataFolder = Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
        "Zendavia",
        "WebViewData");

    public BasicWebViewHandler() : base(Mapper, CommandMapper)
    {
    }

    public BasicWebViewHandler(IPropertyMapper mapper, CommandMapper commandMapper) : base(mapper, commandMapper)
    {
    }
    
    public bool IsInitialized => _isInitialized;

    public new IBasicWebView VirtualView =>
        (IBasicWebView)base.VirtualView;

    // NOTE: `Source` is defined at IWebView, so no custom property needed here.

    protected virtual void OnWebViewInitialized(WebView2 platformView)
    {
        // sometimes (generally because network) the UpdateSource() is executed too early
        // resulting in a fail, so we ask again for UpdateSource and this will do it
        UpdateSource();
    }

    protected void UpdateSource()
    {
        // Use the same platform extension as Microsoft:
        PlatformView.UpdateSource(VirtualView, PlatformView as IWebViewDelegate);
    }

    public static void MapBasicSource(IBasicWebViewHandler handler, IBasicWebView webView)
    {
        // Source changes before initialization are dropped here. OnWebViewInitialized applies the
        // current Source once the core is ready, so the latest value is not lost.
        if (handler.IsInitialized)
        {
            MapSource(handler, webView);
        }
    }

    protected override void ConnectHandler(WebView2 platformView)
    {
        base.ConnectHandler(platformView);
        
        _logger = MauiContext?.Services.GetService<ILogger<BasicWebViewHandler>>();

        // Saved here and restored in OnCoreWebView2Initialized once startup completes.
        _originalBackgroundColor = platformView.DefaultBackgroundColor;
        
        // Transparent until CoreWebView2 is ready, so the control shows what is behind it instead
        // of its default background while it starts up.
        platformView.DefaultBackgroundColor = Windows.UI.Color.FromArgb(0, 0, 0, 0);

        platformView.CoreWebView2Initialized += OnCoreWebView2Initialized;
     
        InitializeCoreWebView2Async(platformView);
    }

    protected override void DisconnectHandler(WebView2 platformView)
    {
        platformView.CoreWebView2Initialized -= OnCoreWebView2Initialized;
        
        
        base.DisconnectHandler(platformView);
    }


    /// <summary>
    /// This is async void, so every failure must be caught here. On failure, _isInitialized stays
    /// false, Source is never mapped, and the error is only logged if a logger was resolved.
    /// </summary>
    private async void InitializeCoreWebView2Async(WebView2 platformView)
    {
        try
        {            
            // A null browser folder selects the installed WebView2 runtime. All instances share
            // one fixed user-data folder, so cookies and cache persist across runs and views.
            var environment = await CoreWebView2Environment.CreateWithOptionsAsync(
                null, _userDataFolder, new CoreWebView2EnvironmentOptions());

            await platformView.EnsureCoreWebView2Async(environment);
        }
        catch (Exception ex)
        {
            _logger?.LogError(ex, "CoreWebView2 initialization failed");
        }
    }

    private void OnCoreWebView2Initialized(WebView2 platformView, CoreWebView2InitializedEventArgs e)
    {
        _isInitialized = true;

        // Unsubscribe so initialization handling runs only once per connected view.
        platformView.CoreWebView2Initialized -= OnCoreWebView2Initialized;
        
        // Restore original background color after CoreWebView2 is initialized
        platformView.DefaultBackgroundColor = _originalBackgroundColor;
        
        // Notify initialization completion
        OnWebViewInitialized(platformView);
    }
}


#endregion

#endregion
