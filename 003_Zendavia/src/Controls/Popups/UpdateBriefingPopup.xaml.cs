/*
 * Shows a popup with the installed version and a command that opens the patch notes page in a
 * secondary web-view window through the shell management service. The popup is its own binding
 * context.
 */
using System.Windows.Input;
using Zendavia.Resources.Strings;
using Zendavia.Services.StateManagement;
using Zendavia.Shells.ZendaviaWebView;
using Zendavia.Windowing;
using Zendavia.Data.Constants;

namespace Zendavia.Controls.Popups;

public partial class UpdateBriefingPopup : ZendaviaPopup
{
    private readonly string _version;
    private readonly IShellManagementService _shellManagementService;

    /// <summary>
    /// Puts _version into a localized format string on every read, so the text reflects the field
    /// only once the constructor has set it.
    /// </summary>
    public string VersionDisplay => string.Format(Strings.Common_Popup_ZendaviaUpdateSuccessfmt, _version);
    public ICommand PatchCommand { get; }

    public UpdateBriefingPopup(IShellManagementService shellManagementService, string version)
    {
        _shellManagementService = shellManagementService;
        // The command is created before InitializeComponent, so it already exists when the XAML is
        // loaded.
        PatchCommand = new Command(OnPatchNotes);
        InitializeComponent();

        _version = version;
        
        OnPropertyChanged(nameof(VersionDisplay));
        BindingContext = this;
    }

    protected override void OnHandlerChanged()
    {
        base.OnHandlerChanged();
    }

    private async Task OnClose() => await CloseAsync();
    
    /// <summary>
    /// Invoked through PatchCommand; opens the app shell under the ZendaviaWebView window
    /// identifier as a secondary app window.
    /// </summary>
    private void OnPatchNotes()
    {
        try
        {
            // Any exception is swallowed, so a failed open leaves the popup as it was.
            _shellManagementService.OpenShell<AppShell>(
                WindowIdentifiers.ZendaviaWebView,
                ZendaviaWindowType.SecondaryApp,
                launchUrl: "https://support.example/s/topic/0TOUh0000001sXpOAI/patch-notes");
        }
        catch (Exception e)
        {
        }
    }
}
