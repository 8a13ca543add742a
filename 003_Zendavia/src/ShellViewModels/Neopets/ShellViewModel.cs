/*
 * Shell view model for a browser-style shell, adding a bindable web address, search text and
 * notification counts to ShellViewModelBase's navigation and popup state. InitializeAsync runs the
 * base setup, then resets the address to homeUrl and takes the counts from the notification
 * service. The commands either open the settings or skins page and then close popups, or reset the
 * address to homeUrl and pop navigation back to the root page.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Analytics;
using Zendavia.Services;
using Zendavia.ShellViewModels.Abstractions;
using Zendavia.Models;
using Zendavia.StateManagement;

namespace Zendavia.ShellViewModels.Neopets;

public partial class ShellViewModel : ShellViewModelBase
{
    private readonly INotificationService _notificationService;

    public const string homeUrl = "https://neopass.neopets.com/login?flow=ed3e5616-2d09-4ef2-be5c-1ff86cb216f8";
    [ObservableProperty]
    public partial string NeoUrl { get; set; } = "https://neopass.neopets.com/login?flow=ed3e5616-2d09-4ef2-be5c-1ff86cb216f8";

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
            // The address is reset on each initialization, so a shell that was pointed elsewhere
            // starts again at homeUrl.
            NeoUrl = homeUrl;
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
        // Popups are closed only after navigation finishes, so the profile panel and search text
        // stay in place while the page loads.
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
        // Clearing first turns the next assignment into a real change. The generated setter raises
        // PropertyChanged only when the value differs, so if NeoUrl already equals homeUrl, a
        // bound web view would otherwise not be notified to reload.
        NeoUrl = string.Empty;
        NeoUrl = homeUrl;
        await PopToRootAsync();
    }
    #endregion
}
