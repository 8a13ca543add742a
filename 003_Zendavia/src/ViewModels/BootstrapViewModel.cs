/*
 * Drives the startup screen. On initialization it reroutes for Role.None on the first run, deletes
 * legacy restart data, and checks for an app update. If an update exists it shows the update
 * popup; otherwise it moves on to the login page. A failed update check is logged and counts as no
 * update, so startup still reaches sign-in. The two version strings on screen come from resource
 * format templates and refresh whenever their underlying version properties change.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Analytics;
using Zendavia.Mvvm;
using Zendavia.Services;
using Zendavia.Services.Accounts;
using Zendavia.Services.Auth;
using Zendavia.Services.Popups;
using Zendavia.Services.StateManagement;
using Zendavia.Shared.Enums;
using Zendavia.ViewModels.Abstractions;
using Zendavia.ViewModels.Popups;
using Microsoft.Extensions.Logging;
using Microsoft.Maui.ApplicationModel;
using System.Threading.Tasks;

namespace Zendavia.ViewModels;

public partial class BootstrapViewModel : NavigationEnabledViewModelBase
{
    private readonly IUpdateService _updateService;
    private readonly IZendaviaPopupPresenter _popupPresenter;
    private readonly IRouteManagementService _routeManagementService;
    private readonly IAuthService _authService;

    [ObservableProperty]
    public partial bool IsBusy { get; set; }
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(CurrentVersionString))]
    private string currentVersion = AppInfo.VersionString;
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(UpdateVersionString))]
    private string updateVersion = AppInfo.VersionString;

    public string CurrentVersionString => string.Format(Resources.Strings.Strings.Common_Misc_CurrentVersionFmt, CurrentVersion);

    public string UpdateVersionString => string.Format(Resources.Strings.Strings.Common_Misc_UpdateVersionFmt, UpdateVersion);

    /// <summary>
    /// Static, so it persists across instances: the role reroute runs only on the first
    /// InitializeAsync in the process.
    /// </summary>
    private static bool _initialized = false;

    public BootstrapViewModel(ViewModelDeps deps, IUpdateService updateService, IZendaviaPopupPresenter popupPresenter, IRouteManagementService routeManagementService, IShellManagementService shellManagementService, IAuthService authService) : base(deps, shellManagementService)
    {
        _updateService = updateService;
        _popupPresenter = popupPresenter;
        _routeManagementService = routeManagementService;
        _authService = authService;


        // These replace the AppInfo.VersionString defaults with the update service's current
        // version, so both start with the same value.
        CurrentVersion = _updateService.CurrentVersion;
        UpdateVersion = _updateService.CurrentVersion;
    }

    public override async Task InitializeAsync()
    {
        IsBusy = true;
        if (!_initialized)
            _routeManagementService.RerouteForRole(Role.None);
        _authService.DeleteLegacyRestartData();
        // Busy is cleared before the update check, so the check runs without the busy indicator.
        IsBusy = false;

        var queryAttributes = new Dictionary<string, object> { ["IsUpdating"] = true };

        var hasUpdates = false;
        try
        {
            hasUpdates = await _updateService.CheckForUpdatesAsync();
        }
        catch (Exception ex)
        {
            Logger.LogWarning(
                "Startup update check failed with {ExceptionType}: {ExceptionMessage}; continuing to sign-in",
                ex.GetType().FullName,
                ex.Message);
        }

        if (hasUpdates)
        {
            // When an update exists, this method does not navigate to sign-in; the popup receives
            // IsUpdating = true as a query attribute.
            await _popupPresenter.ShowAsync<ZendaviaUpdatePopupViewModel>(PopupHost.Active, queryAttributes);
        }
        else
        {
            await MoveToSignInPage();
        }

        // Set only after either branch finishes; an exception from the popup or from navigation
        // propagates and leaves it false.
        _initialized = true;
    }

    public async Task MoveToSignInPage()
    {
        var email = await _authService.GetSavedEmail();
        var password = await _authService.GetSavedPassword();

        // When both a saved email and a saved password are present, the startup splash is shown;
        // otherwise the method waits 500 ms. Either way it then opens the login page with no query
        // parameters.
        if (!string.IsNullOrWhiteSpace(email) && !string.IsNullOrWhiteSpace(password))
        {
            await ShellManagementService.ShowStartupSplashAsync();
        }
        else
        {
            await Task.Delay(500);
        }

        await GoToPageAsync("LoginPage", NavigationPageName.Untracked, true, new Dictionary<string, object>());
    }

    [RelayCommand]
    private void CloseApp()
    {
        Application.Current?.Quit();
    }

}
