/*
 * Backs an organization shell: initialization reads the organization id and a game id from the
 * base context, loads the organization from the organization service and takes the notification
 * counts. Commands open the search, settings, skins, profile and game pages, passing their
 * arguments in a parameter dictionary. Search sends the SearchParameters text, and ClosePopups
 * clears it along with the profile flag.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Analytics;
using Zendavia.Models;
using Zendavia.Models.Stores;
using Zendavia.Services;
using Zendavia.Services.Accounts;

namespace Zendavia.ShellViewModels.Organizations;

public partial class ShellViewModel
	: Abstractions.ShellViewModelBase
{
	private readonly INotificationService _notificationService;
	private readonly IOrganizationService _organizationService;
	private long? _gameId;
	/// <summary>
	/// Stays -1 until InitializeAsync copies Identifier into it.
	/// </summary>
	private long _organizationId = -1;

	[ObservableProperty]
	private StoreOrganization? organization;

	[ObservableProperty]
	private bool gamesChecked = true;

	[ObservableProperty]
	private bool kreatorsChecked = true;

	[ObservableProperty]
	private string searchParameters = "";

	[ObservableProperty]
	private NotificationCounts notificationCounts = new();

	public ShellViewModel(INotificationService notificationService,
		IOrganizationService organizationService,
		ShellInitializationContext ctx)
		: base(ctx)
	{
		_notificationService = notificationService;
		_organizationService = organizationService;
	}

	public override async Task InitializeAsync()
	{
		await base.InitializeAsync();
		// Identifier and InitializationIdentifier are read only after the base initialization has
		// finished.
		_organizationId = Identifier;
		_gameId = InitializationIdentifier;

        try
        {
            // If loading the organization throws, the notification counts assignment below is
            // skipped as well.
            Organization = await _organizationService.Get(_organizationId);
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

	/// <summary>
	/// Values are bit flags that combine, so Game | Kreator is 3, and None (0) means no filter bit
	/// is set.
	/// </summary>
	[Flags]
    public enum SearchFilter
    {
        None = 0,
        Game = 1,
        Kreator = 2
    }

	[RelayCommand]
	public async Task SearchClicked()
    {
        // A null or empty query opens no page and leaves the popups as they are.
        if (string.IsNullOrEmpty(SearchParameters))
            return;

		
		await GoToPageAsync("GameSearchPage", NavigationPageName.Untracked, true, new()
		{
			{"SearchParameters", SearchParameters},
		}, false, true, false);

		// Clearing runs only after navigation, so the query text has already been passed to the
		// search page.
		ClosePopups();
    }

	[RelayCommand]
	async Task GoToSettingsPage()
	{
		await GoToPageAsync("AccountSettingsPage", NavigationPageName.Settings, true, new(), false, false, false);
	}

	[RelayCommand]
	async Task GoToSkinsPage()
	{
		await GoToPageAsync("SkinsPage", NavigationPageName.Skins, true, new(), true, false, false);
	}

	[RelayCommand]
	async Task GoToProfilePage(long id)
	{
		await GoToPageAsync("ProfilePage", NavigationPageName.UserProfile,
			true,
			new()
			{
				{
					"Id", id
				},
			}, true, false, false);
	}

	/// <summary>A featured game's card opens its details page; the id is passed under the "GameId" key.</summary>
	[RelayCommand]
	async Task GoToGamePage(StoreGameSummary game)
		=> await GoToPageAsync("GameDetailsPage", NavigationPageName.GameDetails, true, new() { { "GameId", game.Id } }, true, false, false);
	#endregion
}
