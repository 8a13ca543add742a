/*
 * A popup that shows the app version and offers five commands: close itself, open a web page in
 * the system browser, and open three web pages in a secondary app window through the shell
 * management service. The popup is its own binding context, so its XAML binds directly to these
 * commands and to VersionDisplay. Each action catches and ignores any exception.
 */
using System.Windows.Input;
using Zendavia.Services.StateManagement;
using Zendavia.Shells.ZendaviaWebView;
using Zendavia.Windowing;
using Zendavia.Data.Constants;

namespace Zendavia.Controls.Popups;

public partial class SettingsInfoPopup : ZendaviaPopup
{
    /// <summary>
    /// Computed on each read from _version, so it needs an explicit change notification once
    /// _version is assigned.
    /// </summary>
    public string VersionDisplay => string.Format(Zendavia.Resources.Strings.Strings.Common_Misc_VersionFmt, _version);
    
    public ICommand ClosePopupCommand { get; }
    public ICommand WebsiteCommand { get; }
    public ICommand SupportCommand { get; }
    public ICommand FeedbackCommand { get; }
    public ICommand PatchCommand { get; }

    private readonly string _version;
    private readonly IShellManagementService _shellManagementService;
    
    public SettingsInfoPopup(IShellManagementService shellManagementService, string version)
    {
        // The commands are assigned before BindingContext is set below, so bindings never see a
        // null command.
        ClosePopupCommand = new Command(OnClose);
        WebsiteCommand = new Command(OnWebsite);
        SupportCommand = new Command(OnSupport);
        FeedbackCommand = new Command(OnFeedback);
        PatchCommand = new Command(OnPatchNotes);
        
        InitializeComponent();

        _version = version;
        // Raised after _version is stored, so any binding refreshes to the formatted version text.
        OnPropertyChanged(nameof(VersionDisplay));
        _shellManagementService = shellManagementService;
        
        BindingContext = this;
    }
    
    protected override void OnHandlerChanged()
    {
        base.OnHandlerChanged();
    }

    /// <summary>
    /// Because this is async void, an exception escaping CloseAsync would be rethrown with no
    /// caller to catch it, so it is caught here.
    /// </summary>
    private async void OnClose()
    {
        try
        {
            await CloseAsync();
        }
        catch (Exception)
        {
        }
    }

    private async void OnWebsite()
    {
        try
        {
            await Launcher.OpenAsync("https://product.example");
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Unlike OnWebsite, this page opens in an in-app web view window rather than the system
    /// browser.
    /// </summary>
    private void OnSupport()
    {
        try
        {
            _shellManagementService.OpenShell<AppShell>(
                WindowIdentifiers.ZendaviaWebView,
                ZendaviaWindowType.SecondaryApp,
                launchUrl: "https://support.product.example");
        }
        catch (Exception)
        {
        }
    }
    
    private void OnFeedback()
    {
        try
        {
            _shellManagementService.OpenShell<AppShell>(
                WindowIdentifiers.ZendaviaWebView,
                ZendaviaWindowType.SecondaryApp,
                launchUrl: "https://feedback.product.example/insight-center");
        }
        catch (Exception)
        {
        }
    }

    private void OnPatchNotes()
    {
        try
        {
            _shellManagementService.OpenShell<AppShell>(
                WindowIdentifiers.ZendaviaWebView,
                ZendaviaWindowType.SecondaryApp,
                launchUrl: "https://support.product.example/en/categories/2435585-patch-notes");
        }
        catch (Exception)
        {
        }
    }
}
