/*
 * Shell view model for a browser-style shell, with a settable web address, search text, game and
 * creator toggles and notification counts on top of ShellViewModelBase. InitializeAsync runs the
 * base setup and then copies the notification service's counts. SearchClicked passes non-empty
 * search text to a search page, and the settings and skins commands open their pages. Each of
 * these commands closes popups afterward. The home command resets the address to homeUrl and pops
 * navigation back to the root page.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Analytics;
using Zendavia.Services;
using Zendavia.ShellViewModels.Abstractions;
using Zendavia.Models;
using Zendavia.StateManagement;
using System.Threading.Tasks;

namespace Zendavia.ShellViewModels.QUARORIO;

public partial class ShellViewModel : ShellViewModelBase
{
    private readonly INotificationService _notificationService;

    public const string homeUrl = "https://greenmangaming.sjv.io/k0rONd";
    [ObservableProperty]
    public partial string QuarorioUrl { get; set; } = "https://greenmangaming.sjv.io/k0rONd";

    [ObservableProperty]
    public partial bool GamesChecked { get; set; } = true;

    [ObservableProperty]
    public partial bool KreatorsChecked { get; set; } = true;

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
            NotificationCounts = _notificationService.NotificationCounts;
            await Task.Delay(10);
        }
        catch (Exception e)
        {

        }
    }
    /// <summary>
    /// Lets other code point the bound view at any address. GoToQuarorioHomePage later restores
    /// homeUrl.
    /// </summary>
    public void SetUrl(string url)
    {
        QuarorioUrl = url;
    }
    public override void ClosePopups()
    {
        ProfileOpened = false;
        SearchParameters = "";
    }
    /// <summary>
    /// Flags values combine by bitwise OR. For example, Game | Kreator gives 3, which means both
    /// kinds, and None (0) means neither.
    /// </summary>
    [Flags]
    public enum SearchFilter
    {
        None = 0,
        Game = 1,
        Kreator = 2
    }
    #region Commands
    [RelayCommand]
    public async Task SearchClicked()
    {
        // With null or empty text the command returns at once, so no navigation happens and popups
        // and search text stay as they are.
        if (string.IsNullOrEmpty(SearchParameters))
        {
            return;
        }
        // The current text goes into the parameter dictionary before ClosePopups clears
        // SearchParameters. For example, searching "chess" still passes "chess" to GameSearchPage.
        await GoToPageAsync
        ("GameSearchPage", NavigationPageName.Untracked, true, new() { { "SearchParameters", SearchParameters } });
        ClosePopups();
    }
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
    private async Task GoToQuarorioHomePage()
    {
        // Same clear-then-set step as a forced change notification: without it, assigning homeUrl
        // while QuarorioUrl already holds it raises no PropertyChanged.
        QuarorioUrl = string.Empty;
        QuarorioUrl = homeUrl;
        await PopToRootAsync();
    }
    #endregion
}
