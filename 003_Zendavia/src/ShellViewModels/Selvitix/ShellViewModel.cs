/*
 * Drives a shell whose content follows SelvitixUrl: after base initialization, InitializeAsync
 * points it at homeUrl and takes the notification service's counts, while the commands open the
 * settings or skins pages or pop back to the root. ClosePopups clears the profile flag and the
 * search text once a page has opened.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Analytics;
using Zendavia.Models;
using Zendavia.Services;

namespace Zendavia.ShellViewModels.Selvitix;

public partial class ShellViewModel(INotificationService notificationService, ShellInitializationContext ctx) : Abstractions.ShellViewModelBase(ctx)
{
    private readonly INotificationService _notificationService = notificationService;

    public const string homeUrl = "https://selvitix.com/?utm_source=distrib&utm_medium=on-zendavia&clid=YOUR_CLID";

    [ObservableProperty]
    private string selvitixUrl = "https://selvitix.com/?utm_source=distrib&utm_medium=on-zendavia&clid=YOUR_CLID";

    [ObservableProperty]
    private string searchParameters = "";

    [ObservableProperty]
    private NotificationCounts notificationCounts = new();

    public override async Task InitializeAsync()
	{
		await base.InitializeAsync();
		
		try
        {
            SelvitixUrl = homeUrl;
            NotificationCounts = _notificationService.NotificationCounts;
        }
        catch (Exception)
        {
        }
    }

    public override void ClosePopups()
    {
        ProfileOpened = false;
        SearchParameters = "";
    }

	#region commands

	[RelayCommand]
	async Task GoToSettingsPage()
	{
		await GoToPageAsync("AccountSettingsPage", NavigationPageName.Settings, true, new(), false, false, false);
		ClosePopups();
	}

	[RelayCommand]
	async Task GoToSkinsPage()
	{
		try
		{
			await GoToPageAsync("SkinsPage", NavigationPageName.Skins, true, new(), true, false, false);
            ClosePopups();
		}
		catch (Exception)
		{
		}
	}

    [RelayCommand]
    async Task GoToHomePage()
    {
        SelvitixUrl = string.Empty;
        // The empty value in between makes the generated setter notify twice even if the URL is
        // already homeUrl, so a bound view reloads the start page instead of seeing an unchanged
        // value.
        SelvitixUrl = homeUrl;
        await PopToRootAsync();
    }

	#endregion
}
