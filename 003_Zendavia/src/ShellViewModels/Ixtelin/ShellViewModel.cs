/*
 * Drives a shell whose content follows IxtelinUrl: initialization points it at homeUrl and takes
 * the notification service's counts, and the commands open the settings or skins pages or return
 * to the root. After a page opens, ClosePopups resets the profile flag and the search text.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Analytics;
using Zendavia.Models;
using Zendavia.Services;

namespace Zendavia.ShellViewModels.Ixtelin;

public partial class ShellViewModel(INotificationService notificationService, ShellInitializationContext ctx) : Abstractions.ShellViewModelBase(ctx)
{
    private readonly INotificationService _notificationService = notificationService;

    public const string homeUrl = "https://ixtelin.a9yw.net/YOUR_AFFILIATE_ID";

    [ObservableProperty]
    private string ixtelinUrl = "https://ixtelin.a9yw.net/YOUR_AFFILIATE_ID";

    [ObservableProperty]
    private string searchParameters = "";

    [ObservableProperty]
    private NotificationCounts notificationCounts = new();

    public override async Task InitializeAsync()
	{
		await base.InitializeAsync();
		
		try
        {
            IxtelinUrl = homeUrl;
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
        IxtelinUrl = string.Empty;
        // Clearing first makes the generated setter raise two change notifications even when the
        // URL already equals homeUrl, so a bound view still reloads the home page; assigning an
        // equal value alone would raise none.
        IxtelinUrl = homeUrl;
        await PopToRootAsync();
    }

	#endregion
}
