/*
 * Shell view model for a launch-card shell, holding a bindable address, search text and
 * notification counts on top of ShellViewModelBase. InitializeAsync completes the base setup
 * first, then resets Url to homeUrl and copies the notification service's counts. The commands
 * either open the settings or skins page and then close popups, or reset Url to homeUrl and pop
 * navigation to the root page.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Analytics;
using Zendavia.Services;
using Zendavia.ShellViewModels.Abstractions;
using Zendavia.Models;
using Zendavia.StateManagement;

namespace Zendavia.ShellViewModels.ZendaviaLaunchCard;

public partial class ShellViewModel : ShellViewModelBase
{
    private readonly INotificationService _notificationService;

    public const string homeUrl = "https://launcher-portal.example/launchcard/";
    [ObservableProperty]
    public partial string Url { get; set; } = "https://launcher-portal.example/launchcard/";

    [ObservableProperty]
    public partial string SearchParameters { get; set; } = "";

    [ObservableProperty]
    public partial NotificationCounts NotificationCounts { get; set; } = new NotificationCounts();

    public ShellViewModel
    (
        INotificationService notificationService,
        ShellInitializationContext ctx
    ) : base(ctx)
    {
        _notificationService = notificationService;
    }
    public override async Task InitializeAsync()
    {
        await base.InitializeAsync();
        try
        {
            // Each initialization restarts the view at homeUrl, whatever address it showed before.
            Url = homeUrl;
            NotificationCounts = _notificationService.NotificationCounts;
        }
        catch (Exception e)
        {

        }
    }
    public override void ClosePopups()
    {
        ProfileOpened = false;
        SearchParameters = "";
    }

    #region Commands
    [RelayCommand]
    private async Task GoToSettingsPage()
    {
        await GoToPageAsync
        ("AccountSettingsPage", NavigationPageName.Settings, true, []);
        ClosePopups();
    }
    [RelayCommand]
    private async Task GoToSkinsPage()
    {
        try
        {
            await GoToPageAsync
            ("SkinsPage", NavigationPageName.Skins, true, []);
            ClosePopups();
        }
        catch (Exception ex)
        {

        }
    }
    [RelayCommand]
    private async Task GoToNeoHomePage()
    {
        // The empty assignment makes the following homeUrl assignment differ from the current
        // value. Otherwise the generated setter skips PropertyChanged when Url is already homeUrl,
        // and the bound view keeps whatever page it had moved to.
        Url = string.Empty;
        Url = homeUrl;
        await PopToRootAsync();
    }
    #endregion
}
