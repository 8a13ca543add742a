/*
 * Runs the gamer shell: it loads reference data and library stores at startup, keeps the profile,
 * search and media-viewer popups in step, and runs flyout switches behind a fading overlay.
 * InitializeAsync waits for the base shell and the data context. It then starts the library loads
 * without waiting for them, and loads the notification, country, language and genre services
 * together. After that it runs the account-type gate and a fire-and-forget update check. A flyout
 * switch to a different item waits on a task that the shell completes through
 * NotifyFlyoutNavigationCompleted before the overlay fades out. Quick search debounces input by
 * cancelling the previous token source.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using AsyncAwaitBestPractices;
using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using LormeDor.Core.Data;
using LormeDor.Focus;
using Zendavia.Analytics;
using Zendavia.Controls;
using Zendavia.Controls.Popups.ZendaviaUpdate;
using Zendavia.Environmental;
using Zendavia.Models;
using Zendavia.Models.Accounts.Inventories;
using Zendavia.Models.Search.Gamers;
using Zendavia.Services;
using Zendavia.Services.Accounts;
using Zendavia.Services.Accounts.Launchers;
using Zendavia.Services.Appearance;
using Zendavia.Services.Organizations;
using Zendavia.Services.Popups;
using Zendavia.Services.Users;
using Zendavia.Shells;
using Zendavia.Shells.Organizations;
using Zendavia.Shared.Enums;
using Zendavia.Shells.Abstractions;
using Zendavia.StateManagement;
using Zendavia.Stores;
using Zendavia.Windowing;
using Zendavia.ShellViewModels.Abstractions;
using Zendavia.ViewModels;
using Zendavia.ViewModels.Gamers;
using Zendavia.Models.Abstractions;
using Mapster;
using MapsterMapper;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;

namespace Zendavia.ShellViewModels;

public partial class GamerShellViewModel : ShellViewModelBase, IFocusCancel, IFocusCommand, IFocusSearch, IFocusMenu
{
	private readonly INotificationService _notificationService;
	private readonly ISearchService _searchService;
	private readonly IMapper _mapper;
	/// <summary>
	/// Always holds two stores, general then streamable, in the order the constructor builds them.
	/// </summary>
	private readonly IEnumerable<ILibraryStore> _libraryStores;
	private readonly ICountryService _countryService;
	private readonly ILanguageService _languageService;
	private readonly IGamingGenreService _genreService;
	private readonly IGameService _gameService;
	private readonly ISharedGameLauncherService _gameLauncherService;
	private readonly ILauncherLibrarySync _launcherLibrarySync;
	private readonly IOrganizationService _organizationService;
	private readonly IAccountProductHistoryService _productHistoryService;
	private readonly IPageInformationService _pageInformationService;
	private readonly IToastService _toastService;
	private readonly IKollectionService _kollectionService;
	private readonly IUserSession _userSession;
	private readonly IAppearanceService _appearanceService;
	private readonly IDataContextFactory _dataContextFactory;
	/// <summary>
	/// Stays null until the first switch to a different flyout. While it is null,
	/// FlyoutNavigationCompleted returns an already completed task, so waiting on it never blocks.
	/// </summary>
	private TaskCompletionSource? _flyoutNavigationCompletedTcs;
	/// <summary>
	/// Created on first read of CancelCommand and reused after that.
	/// </summary>
	private ICommand? _cancelCommand;

    [ObservableProperty] public partial SolrelioSkin Skin { get; set; }
	[ObservableProperty] public partial FlyoutItem? TargetFlyout { get; set; }

	[ObservableProperty, NotifyPropertyChangedFor(nameof(PopupOpened))]
	public partial bool SearchOpened { get; set; }

	/// <summary>
	/// Opening search closes the profile popup, and OnProfileOpenedStateChanged does the reverse,
	/// so both are never left open together.
	/// </summary>
	partial void OnSearchOpenedChanged(bool value)
	{
		if (value) ProfileOpened = false;
	}

	[ObservableProperty] public partial NotificationCounts NotificationCounts { get; set; } = new();
	[ObservableProperty] public partial ObservableCollection<QuickSearch> SearchResults { get; set; } = [];
	[ObservableProperty, NotifyPropertyChangedFor(nameof(PopupOpened))] public partial bool ViewMedia { get; set; }
	/// <summary>
	/// A value of -1 means no medium is selected. CloseMediaPopup and SelectFlyoutInternal reset it
	/// to -1.
	/// </summary>
	[ObservableProperty] public partial int MediaIndex { get; set; } = -1;
	[ObservableProperty] public partial ObservableCollection<GameMedium> MediaCollection { get; set; } = [];

	/// <summary>
	/// Replaced on every quick search. Cancelling the old source ends its pending debounce delay or
	/// search.
	/// </summary>
	private CancellationTokenSource _cts = new CancellationTokenSource();
	private const int DebounceDelayMs = 400;

    public GamerShellViewModel(
        INotificationService notificationService,
        ILauncherLibrarySync launcherLibrarySync,
        ISearchService searchService,
        [FromKeyedServices(LibraryType.General)] ILibraryStore generalLibraryStore,
        [FromKeyedServices(LibraryType.Streamable)] ILibraryStore streamableLibraryStore,
        IMapper mapper,
        ICountryService countryService,
        ILanguageService languageService,
        IGamingGenreService genreService,
        IGameService gameService,
        ISharedGameLauncherService gameLauncherService,
		IOrganizationService organizationService,
		IAccountProductHistoryService productHistoryService,
		IPageInformationService pageInformationService,
		IToastService toastService,
		IKollectionService kollectionService,
		IUserSession userSession,
		IAppearanceService appearanceService,
		IDataContextFactory dataContextFactory,
		ShellInitializationContext ctx) : base(ctx)
    {
        _notificationService = notificationService;
        _searchService = searchService;
        _libraryStores = [generalLibraryStore, streamableLibraryStore];
        _mapper = mapper;
        _countryService = countryService;
        _languageService = languageService;
        _genreService = genreService;
        _gameService = gameService;
		_gameLauncherService = gameLauncherService;
		_launcherLibrarySync = launcherLibrarySync;
		_organizationService = organizationService;
		_productHistoryService = productHistoryService;
		_pageInformationService = pageInformationService;
		_toastService = toastService;
		_kollectionService = kollectionService;
		_userSession = userSession;
		_appearanceService = appearanceService;
		_dataContextFactory = dataContextFactory;
		// The quick search command is built by hand here rather than generated by an attribute.
		QuickSearchCommand = new AsyncRelayCommand<string>(QuickSearchAsync);
    }

	public void SetToast(Zendavia.Controls.ZendaviaToast toast) => _toastService.Register(toast);

	public Task FlyoutNavigationCompleted => _flyoutNavigationCompletedTcs?.Task ?? Task.CompletedTask;

	/// <summary>
	/// SearchOpened and ViewMedia both raise change notifications for this property, so bindings
	/// see it change when either flag flips.
	/// </summary>
	public override bool PopupOpened => ProfileOpened || SearchOpened || ViewMedia;

	public bool ShowInformationButton => _pageInformationService.HasCurrentPageInformation(Identifier);

	public override async Task InitializeAsync()
	{
		await base.InitializeAsync();
		await _dataContextFactory.EnsureInitializedAsync();
		// Reads the active skin once. It is not refreshed afterwards in this class.
		Skin = _appearanceService.ActiveSkin;

		foreach (var store in _libraryStores)
		{
			// A concrete LibraryStore gets the full launcher-aware setup through
			// InitializeLibrary. Any other store is only loaded. Failures in either case are
			// logged, not thrown.
			if (store is LibraryStore libraryStore)
				InitializeLibrary(libraryStore).SafeFireAndForget(ex =>
					ShellLogger.LogError(ex, "Library initialization failed."));
			else
				store.EnsureLoadedAsync().SafeFireAndForget(ex =>
					ShellLogger.LogError(ex, "Library initialization failed for {Store}.", store.GetType().Name));
		}

		// All four services must finish loading before the account gate runs and before
		// NotificationCounts is read below.
		await Task.WhenAll(
			_notificationService.EnsureLoadedAsync(),
			_countryService.EnsureLoadedAsync(),
			_languageService.EnsureLoadedAsync(),
			_genreService.EnsureLoadedAsync());

		await CheckAccountTypeGateAsync();

		// Not awaited, so InitializeAsync can return while the success popup is still open.
		CheckForFreshUpdate().SafeFireAndForget(ex =>
			ShellLogger.LogError(ex, "Update check failed."));

		NotificationCounts = _notificationService.NotificationCounts;
	}

	private async Task CheckForFreshUpdate()
	{
		try
		{
			// The success flag is consumed only when Updated is true, so it is not cleared on a
			// run without an update.
			if (_updateService.Updated && _updateService.TryConsumeUpdateSuccess())
			{
				var updatedPopup = ActivatorUtilities.CreateInstance<ZendaviaUpdateSuccessPopup>(_serviceProvider);
				// Shape is set to null, so the popup is shown with no outline shape of its own.
				await _popupPresenter.ShowSingleAsync<string>(updatedPopup, PopupHost.Window(Identifier),
					new CommunityToolkit.Maui.PopupOptions
					{
						Shape = null
					});
			}
		}
		finally
		{
			// Runs in finally, so startup popups are marked complete whether there was no update,
			// the popup closed, or showing it threw.
			MarkStartupPopupsComplete();
		}
	}

	private async Task InitializeLibrary(LibraryStore libraryStore)
	{
		// Both store tasks start before the launchers initialize, so loading and launcher setup
		// overlap.
		var fresh = libraryStore.WhenFreshAsync();
		var shown = libraryStore.EnsureLoadedAsync();

		await _gameLauncherService.InitializeLaunchersAsync(force: false);

		// Installation statuses are updated only if the load finished. Either way, the sync waits
		// until the store reports fresh data.
		if (await LibraryIsShownAsync(shown))
			await _gameLauncherService.UpdateInventoryGameInstallationStatuses();

		await fresh;
		await _launcherLibrarySync.SyncAsync();
	}

	/// <summary>
	/// Turns InvalidOperationException and OperationCanceledException from the load into false. Any
	/// other exception propagates to the fire-and-forget error handler in InitializeAsync.
	/// </summary>
	private async Task<bool> LibraryIsShownAsync(Task loading)
	{
		try
		{
			await loading;
			return true;
		}
		catch (InvalidOperationException ex)
		{
			ShellLogger.LogWarning(ex, "Library is not loaded yet; waiting for the store's retry.");
			return false;
		}
		catch (OperationCanceledException ex)
		{
			ShellLogger.LogWarning(ex, "Library is not loaded yet; waiting for the store's retry.");
			return false;
		}
	}

    public override void ClosePopups()
    {
        ProfileOpened = false;
        SearchOpened = false;
        CloseMediaPopup();
    }

	public override async Task SelectFlyout(FlyoutItem flyoutItem)
	{
		// The switch is ignored when there is no current page, when the app is offline, or when an
		// authenticated user has not yet chosen an account type.
		if (Current is null) return;
		if (!_connectivityService.IsOnline) return;
		if (!_userSession.IsAccountTypeSelected && _userSession.IsAuthenticated) return;
		TargetFlyout = flyoutItem;

		if (Shell.Current is GamerAppShell shell)
		{
			// A new completion source is created only for a different item. Selecting the current
			// flyout keeps the existing task instead of creating one that no navigation would
			// complete.
			if (!ReferenceEquals(flyoutItem, shell.CurrentItem))
				_flyoutNavigationCompletedTcs = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);

			// The overlay blocks input while it fades in and while navigation runs.
			shell.NavigationOverlay.InputTransparent = false;
			await shell.NavigationOverlay.FadeToAsync(1, 150, Easing.CubicIn);
			await SelectFlyoutInternal(flyoutItem);
			await FlyoutNavigationCompleted;
			// Dispatched without awaiting, so SelectFlyout returns before the overlay clears. The
			// overlay waits 200 ms, fades out over 150 ms, and then lets input through again.
			App.CurrentOrThrow.Dispatcher.Dispatch(async () =>
			{
				await Task.Delay(200);
				await shell.NavigationOverlay.FadeToAsync(0, 150, Easing.Linear);
				shell.NavigationOverlay.InputTransparent = true;
			});
		}
		else
			await SelectFlyoutInternal(flyoutItem);
	}

	private async Task SelectFlyoutInternal(FlyoutItem flyoutItem)
	{
		// Clears the media viewer state so media from the previous section does not carry over
		// after the switch.
		CloseMediaPopup();
		MediaCollection = [];
		MediaIndex = -1;
		await base.SelectFlyout(flyoutItem);
	}

	/// <summary>Completes the flyout-switch overlay TCS.</summary>
	public void NotifyFlyoutNavigationCompleted() => _flyoutNavigationCompletedTcs?.TrySetResult();

    [RelayCommand]
    public void ToggleSearchOpenedButton() => ToggleSearchOpened();

    [RelayCommand]
    public void ToggleSearchOpened() => SearchOpened = !SearchOpened;

    protected override void OnProfileOpenedStateChanged(bool value)
    {
        // The information button's visibility is re-evaluated whenever the profile popup opens or
        // closes.
        OnPropertyChanged(nameof(ShowInformationButton));
        if (value) SearchOpened = false;
    }

    [RelayCommand]
    private async Task GoToKaiPage()
    {
        await GoToPageAsync("AISearchPage", NavigationPageName.Untracked, true, new Dictionary<string, object>());
        // Popups close only after navigation returns. If navigation throws, they stay open.
        ClosePopups();
    }

    [RelayCommand]
    private void GoToGameStorePage(IStoreGame game)
        => _shellManagementService.OpenShell<Zendavia.Shells.Organizations.AppShell>(game.OrganizationId, ZendaviaWindowType.SecondaryApp, secondaryIdentity: game.Id);

    [RelayCommand]
    private async Task GoToGameDetailsPage(INavigableGame game)
    {
        // The yield and the main-thread post make the command return before navigation finishes. A
        // game with no rating is passed a new ParentalRating instead of null.
        await Task.Yield();
        MainThread.BeginInvokeOnMainThread(async () => await GoToPageAsync("GameDetailsPage",
            NavigationPageName.GameDetails, true, new()
            {
                { nameof(GameDetailsViewModel.GameId), game.Id },
                { "Rating", game.Rating ?? new ParentalRating() }
            }));
    }
    
    [RelayCommand]
    private async Task GoToTransferPage() => await GoToPageAsync("TransferPage", NavigationPageName.Downloads, true, new Dictionary<string, object>());
    
	[RelayCommand]
	private async Task GoToProfilePage(long id) => await GoToPageAsync("ProfilePage", NavigationPageName.UserProfile, true, new Dictionary<string, object>()
	{
		{nameof(ProfileViewModel.TargetAccountRoleId), id}
	});
	
    [RelayCommand]
    public void SelectMedia(GameMedium medium)
    {
        // Items are matched by their Medium value, and the first match wins. If nothing matches,
        // MediaIndex keeps its old value, which is -1 after a close.
        if (MediaCollection == null || !MediaCollection.Any()) return;

        for (var i = 0; i < MediaCollection.Count; i++)
        {
            if (medium.Medium == MediaCollection[i].Medium)
            {
                MediaIndex = i;
                break;
            }
        }

        // This toggles ViewMedia rather than setting it, so calling it while the viewer is already
        // open closes it.
        MediaPopup();
    }

    [RelayCommand]
    public void CloseMediaPopup()
    {
        ViewMedia = false;
        MediaIndex = -1;
    }

    [RelayCommand]
    private void MediaPopup() => ViewMedia = !ViewMedia;

    [RelayCommand]
    private async Task OpenLink(Uri uri)
    {
        try
        {
            // Any exception from opening the browser is swallowed, so the command always completes
            // quietly.
            await Browser.Default.OpenAsync(uri, BrowserLaunchMode.SystemPreferred);
        }
        catch (Exception)
        {
        }
    }

    [RelayCommand]
    private void PlayGame(InventoryGame game)
    {
    }
    
    public bool EnableFeatureFlagPage => BuildConstants.EnableFeatureFlagPage;

    [RelayCommand]
    private async Task AdvancedSearch(string? search)
    {
        try
        {
            // Null or empty input does nothing. Popups are closed only after navigation to the
            // search page succeeds.
            if (string.IsNullOrEmpty(search)) return;
            await GoToPageAsync("GameSearchPage", NavigationPageName.Untracked, true, new()
			    {{nameof(GameSearchViewModel.SearchParameters), search}}, false, true);
            ClosePopups();
        }
        catch (Exception)
        {
        }
    }

    public IAsyncRelayCommand<string?> QuickSearchCommand { get; }

    private async Task QuickSearchAsync(string? search)
    {
        // Null is ignored, but an empty string still goes through the delay and the search.
        if (search is null) return;
        // For example, typing "ab" and then "abc" within 400 ms cancels the first delay, so only
        // "abc" reaches the search service.
        _cts?.Cancel();
        _cts = new CancellationTokenSource();
        var cancellationToken = _cts.Token;
        try
        {
            await Task.Delay(DebounceDelayMs, cancellationToken);
            var results = await _searchService.QuickSearch(search, cancellationToken);
            // The collection is replaced rather than filled in place, so the generated property
            // change notifies bindings.
            SearchResults = new ObservableCollection<QuickSearch>(results);
        }
        catch (TaskCanceledException) { }
        catch (Exception) { }
    }

    // --- IFocusCancel ---
    public ICommand? CancelCommand => _cancelCommand ??= new Command(() => CloseMediaPopup(), () => ViewMedia);
    public object? CancelParameter => null;

    // --- IFocusSearch ---
    public ICommand? SearchCommand => HandleSearchCommand;

    [RelayCommand]
    private void HandleSearch() => ToggleSearchOpened();

    public object? SearchParameter => null;

    // --- IFocusMenu ---
    public ICommand? MenuCommand => ToggleProfileOpenedCommand;
    public object? MenuParameter => null;
}
