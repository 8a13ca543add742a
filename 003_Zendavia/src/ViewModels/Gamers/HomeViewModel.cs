/*
 * Drives the gamer home screen. InitializeAsync loads the signed-in user's tier flags, the
 * featured or Zendavia+ kollection, the top library games, Kai queries, recommended games and
 * organizations, in that order, and starts an hourly event-status poll that loads, refreshes or
 * clears the event panel. Section focus moves between the HomeSection values through direct,
 * scroll-up and scroll-down commands, and the Event section is skipped while no event is loaded.
 * Library store events rebuild the top-games list on the main thread after initialization.
 * DisposeAsync waits for the polling loop to end before the synchronous teardown unsubscribes
 * handlers and disposes the kollection view models.
 */
namespace Zendavia.ViewModels.Gamers;

using LormeDor.Focus;
using Zendavia.Analytics;
using Zendavia.Controls;
using Zendavia.Models;
using Zendavia.Models.Accounts;
using Zendavia.Models.Accounts.Inventories;
using Zendavia.Services;
using Zendavia.Services.Accounts;
using Zendavia.Services.Accounts.Launchers;
using Zendavia.Services.Appearance;
using Zendavia.Services.StateManagement;
using Zendavia.Shared.Enums.Filters;
using Zendavia.Shells;

using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;


using Zendavia.Mvvm;
using Zendavia.Shared.Dtos.v1.Public;
using Zendavia.StateManagement;
using Zendavia.Stores;
using Zendavia.Utilities;

using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Maui.ApplicationModel;

using AsyncAwaitBestPractices;

using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

using ViewModels.Abstractions;


using System;


using ViewModels.Kollections;

using ViewModels.Organizations;

public partial class HomeViewModel : NavigationEnabledViewModelBase, IFocusScrollDown, IFocusCommand, IFocusScrollUp, IAsyncDisposable
{
    /// <summary>
    /// The numeric values matter: ChangeSectionDown and ChangeSectionUp step by integer, with
    /// Featured (0) as the floor and App (4) as the ceiling. OnCurrentSectionChanged maps every
    /// value to an analytics page name.
    /// </summary>
    public enum HomeSection
    {
        Featured = 0,
        Event   = 1,
        Suggested = 2,
        Recent  = 3,
        App     = 4,
    }

    public const double BaseWidth = 1280d;
    public const double BaseHeight = 720d;

    private readonly IHomeService                   _userHomeService;
    private readonly IOrganizationService           _organizationService;
    private readonly IKollectionService             _kollectionService;
    private readonly ILibraryStore                  _libraryStore;
    private readonly ISharedGameLauncherService     _gameLauncherService;
    private readonly IAccountProductHistoryService  _accountProductHistoryService;
    private readonly IServiceProvider               _serviceProvider;
    private readonly IUserSession                   _userSession;
    private readonly IKaiQueryService               _queryService;
    private readonly IMediaPlaybackService          _mediaPlaybackService;
    private readonly IAppearanceService             _appearanceService;

    /// <summary>
    /// Created by StartEventPolling and replaced on each new start. It is cancelled and disposed by
    /// StopEventPollingAsync or TearDown, and is null when no loop has been started or after a
    /// stop.
    /// </summary>
    private CancellationTokenSource? _eventPollingCts;
    /// <summary>
    /// StartEventPolling checks this task so that only one polling loop runs at a time.
    /// StopEventPollingAsync awaits it so the loop has finished before the token source is
    /// disposed.
    /// </summary>
    private Task? _eventPollingTask;
    /// <summary>
    /// The status seen by the previous completed poll, compared against the new one by
    /// ShouldRefreshEvent and ShouldClearEvent. It stays null until the first poll gets a status
    /// back.
    /// </summary>
    private PublicEventKollectionStatusDto? _lastAppliedEventStatus;

    /// <summary>
    /// Built on first access by the ScrollDownCommand and ScrollUpCommand getters, then reused, so
    /// every read returns the same throttled instance.
    /// </summary>
    private ICommand? _scrollDownThrottled;
    private ICommand? _scrollUpThrottled;

    /// <summary>
    /// Tracks whether the Zendavia+ tier was loaded.
    /// </summary>
    [ObservableProperty] private bool hasZendaviaPlus;

    /// <summary>
    /// Stays true when the user session has no current family role, because InitializeAsync falls
    /// back to true.
    /// </summary>
    [ObservableProperty]
    private bool hasKaiAccess = true;

    [ObservableProperty]
    private string displayName = "";

    [ObservableProperty]
    private string searchContent = string.Empty;

    [ObservableProperty]
    private ObservableCollection<KaiQuery> queries = [];

    /// <summary>
    /// Passed to GetRecommended by RefreshSuggestedGames, which asks for 12 recommended games per
    /// page.
    /// </summary>
    [ObservableProperty]
    private PaginationFilter paginationFilter = new() { PageSize = 12 };

    [ObservableProperty]
    private PaginationFilter organizationsPaginationFilter = new() { PageSize = 10 };

    [ObservableProperty]
    private PaginationFilter recentlyPlayedPaginationFilter = new() { PageSize = 1, PageNumber = 1 };

    [ObservableProperty]
    private ObservableCollection<Models.Stores.RecommendedGame> recommendedGames = [];

    [ObservableProperty]
    private ObservableCollection<StoreOrganizationCardViewModel> favoriteOrganizations = [];

    [ObservableProperty]
    private ObservableCollection<InventoryGame> topLibraryGames = [];

    [ObservableProperty]
    private DetailedKollectionViewModel? featuredKollection;

    [ObservableProperty]
    private DetailedKollectionViewModel? zendaviaPlusKollection;

    [ObservableProperty]
    private DetailedKollectionGameViewModel? activeGame;

    /// <summary>
    /// Runs parallel to ZendaviaPlusKollection.Games, with one flag per game that is true only for
    /// the ActiveGame instance. For example, games A, B and C with B active give false, true,
    /// false.
    /// </summary>
    [ObservableProperty]
    private ObservableCollection<bool> featuredGameActiveStates = [];

    /// <summary>
    /// Each change raises the five Is...Focused notifications and runs OnCurrentSectionChanged,
    /// which records a page view.
    /// </summary>
    [NotifyPropertyChangedFor(nameof(IsFeaturedFocused))]
    [NotifyPropertyChangedFor(nameof(IsEventFocused))]
    [NotifyPropertyChangedFor(nameof(IsSuggestedFocused))]
    [NotifyPropertyChangedFor(nameof(IsRecentFocused))]
    [NotifyPropertyChangedFor(nameof(IsAppFocused))]
    [ObservableProperty] private HomeSection currentSection = HomeSection.Featured;
    [ObservableProperty] private bool initialized;
    [ObservableProperty] private string skinName = string.Empty;
    [ObservableProperty] private bool isAnimating;
    [ObservableProperty] private string? continuePlayingBackground;
    [ObservableProperty] private Models.Stores.RecommendedGame? activeRecommendedGame;

    /// <summary>
    /// ContinueExploringViewModel is built through ActivatorUtilities, so its constructor arguments
    /// come from the service provider. The library store is the one registered under the General
    /// library key.
    /// </summary>
    public HomeViewModel
    (
        ViewModelDeps                   deps,
        IHomeService                    userHomeService,
        IOrganizationService            organizationService,
        IKollectionService              kollectionService,
        [FromKeyedServices(Shared.Enums.LibraryType.General)] ILibraryStore libraryStore,
        ISharedGameLauncherService      gameLauncherService,
        IShellManagementService         shellManagementService,
        IAccountProductHistoryService   accountProductHistoryService,
        IServiceProvider                serviceProvider,
        IUserSession                    userSession,
        IKaiQueryService                queryService,
        IMediaPlaybackService           mediaPlaybackService,
        IAppearanceService              appearanceService
    ) : base(deps, shellManagementService)
    {
        _userHomeService            = userHomeService;
        _organizationService        = organizationService;
        _kollectionService          = kollectionService;
        _libraryStore               = libraryStore;
        _gameLauncherService        = gameLauncherService;
        _accountProductHistoryService = accountProductHistoryService;
        _serviceProvider            = serviceProvider;
        _userSession                = userSession;
        _queryService               = queryService;
        _mediaPlaybackService        = mediaPlaybackService;
        _appearanceService           = appearanceService;
        ContinueExploringViewModel  = ActivatorUtilities.CreateInstance<ContinueExploringViewModel>(_serviceProvider);
    }

    /// <summary>
    /// Only reads the active skin's name. All data loading happens in InitializeAsync.
    /// </summary>
    public override void Initialize()
    {
        SkinName = _appearanceService.ActiveSkin.Name;
    }

    /// <summary>
    /// Network loads run in a fixed order. Library and kollection are fetched concurrently, and
    /// queries, suggestions and organizations follow. Initialized is set, and the splash hidden,
    /// only after every step succeeds.
    /// </summary>
    public override async Task InitializeAsync()
    {
        HasZendaviaPlus = _userSession.HasZendaviaPlus;
        // With no current family role, Kai access defaults to allowed.
        HasKaiAccess = _userSession.CurrentFamilyRole?.HasKaiAccess ?? true;

        // Started before the slower loads, so the event panel can fill in while the rest of the
        // page is loading; the first poll runs immediately.
        StartEventPolling();

        if (_userSession.CurrentFamilyRole is not null
            && _userSession.CurrentFamilyRole.FamilyName is not null)
        {
            DisplayName = _userSession.CurrentFamilyRole.FamilyName;
        }

        // WaitForLibraryAsync swallows the "not loaded yet" failures, so the library step cannot
        // fail Task.WhenAll for those reasons. An exception from the kollection fetch still
        // propagates.
        var libraryTask = WaitForLibraryAsync();

        var kollectionTask = HasZendaviaPlus
            ? _kollectionService.GetZendaviaPlus()
            : _kollectionService.GetFeatured();

        await Task.WhenAll(libraryTask, kollectionTask);
        // Result does not block here, because WhenAll has already completed the task.
        var kollection = kollectionTask.Result;

        foreach (var kGame in kollection.Games)
        {
            // Attaches the library entry with the same id. PlayGame later reads that entry's
            // DefaultSource.
            kGame.InventoryGame = _libraryStore.GetGameById(kGame.Id);
            // A game with no rating is checked as rating id 0.
            kGame.IsPreviewEnabled = _userSession.IsRatingAllowed(kGame.Rating?.Id ?? 0);
        }

        // Disposes the previous view model for the current tier before it is replaced.
        var target = HasZendaviaPlus ? ZendaviaPlusKollection : FeaturedKollection;
        target?.Dispose();

        var newKollection = new DetailedKollectionViewModel(Deps, kollection, ShellManagementService, _mediaPlaybackService);

        // Assigning ZendaviaPlusKollection also rebuilds FeaturedGameActiveStates through its
        // change handler. Assigning FeaturedKollection does not.
        if (HasZendaviaPlus)
            ZendaviaPlusKollection = newKollection;
        else
            FeaturedKollection = newKollection;

        // Defaults the active game to the first one, or to null for an empty kollection. This also
        // rebuilds the active-state flags.
        ActiveGame = newKollection.Games.FirstOrDefault();

        var queries = await _queryService.GetZendaviaPlusQueries();

        Queries = new ObservableCollection<KaiQuery>
        (
            queries.OrderBy(x => x.SortOrder)
        );

        // Stops here if the view model was disposed during the awaits above. TearDown has already
        // unsubscribed by then, so subscribing afterwards would leave the handlers attached to the
        // library store.
        if (IsDisposed)
        {
            return;
        }

        // The first eight non-hidden games in store order. OnLibraryLoaded and
        // OnLibraryGameUpdated rebuild the list with the same expression.
        TopLibraryGames = new ObservableCollection<InventoryGame>(
            _libraryStore.Games.Where(g => !g.Hidden).Take(8));

        _libraryStore.LibraryLoaded += OnLibraryLoaded;
        _libraryStore.GameUpdated   += OnLibraryGameUpdated;

        await RefreshSuggestedGames();

        // The first recommendation is flagged IsActive, so SelectRecommendedGame can clear the
        // flag when another game is picked.
        ActiveRecommendedGame = RecommendedGames.FirstOrDefault();

        if (ActiveRecommendedGame is not null)
        {
            ActiveRecommendedGame.IsActive = true;
        }

        await RefreshOrganizations();

        // Refresh checks this flag before it updates the tier.
        Initialized = true;

        // On the success path the splash is hidden here. On failure, OnInitializationFailed hides
        // it.
        ShellManagementService.HideStartupSplashWhenReady();
    }

    /// <summary>
    /// Updates the display name every time, and updates the Zendavia+ flag only after
    /// initialization. The flag change does not reload the kollection here.
    /// </summary>
    public void Refresh()
    {
        if (_userSession.CurrentFamilyRole is not null
            && _userSession.CurrentFamilyRole.FamilyName is not null)
        {
            DisplayName = _userSession.CurrentFamilyRole.FamilyName;
        }

        if (!Initialized)
        {
            return;
        }

        var currentHasZendaviaPlus = _userSession.HasZendaviaPlus;
        if (HasZendaviaPlus != currentHasZendaviaPlus)
        {
            HasZendaviaPlus = currentHasZendaviaPlus;
        }
    }

    public string AiName => _appearanceService.ActiveSkin.CommonName;

    public ContinueExploringViewModel ContinueExploringViewModel { get; set; }

    /// <summary>
    /// Only clears IsLoading.
    /// </summary>
    [RelayCommand]
    private void LoadMore() => IsLoading = false;

    [ObservableProperty]
    private bool showCarrots;

    [ObservableProperty]
    private bool isLoading;

    [ObservableProperty]
    private DateTime? scrollTime;
    #region Naivgation Handlers
    public bool IsFeaturedFocused => CurrentSection == HomeSection.Featured;
    public bool IsEventFocused    => CurrentSection == HomeSection.Event;
    public bool IsSuggestedFocused => CurrentSection == HomeSection.Suggested;
    public bool IsRecentFocused    => CurrentSection == HomeSection.Recent;
    public bool IsAppFocused       => CurrentSection == HomeSection.App;

    /// <summary>
    /// Fetches the event off the dispatcher, then swaps KollectionSet on the main thread and
    /// disposes the old set only after the new one is assigned. A null event clears the panel and,
    /// through the notifications, EventActive and Events.
    /// </summary>
    public async Task RefreshEvent()
    {
        var ev = await _kollectionService.GetEvent();
        var newVm = ev is null
            ? null
            : new DetailedKollectionSetViewModel(Deps, ev, ShellManagementService, _mediaPlaybackService);

        await Deps.Dispatcher.InvokeOnMainThreadAsync(() =>
        {
            var old = KollectionSet;
            KollectionSet = newVm;
            old?.Dispose();
        });

        // Runs after the swap, so it picks the first game of the new set, or null when there is no
        // event.
        ActiveEventGame = KollectionSet?.Kollection.Games.FirstOrDefault();
    }


    /// <summary>
    /// Raised through the kollectionSet attributes. ChangeSectionDown and ChangeSectionUp read it
    /// to skip the Event section.
    /// </summary>
    public bool EventActive => KollectionSet is not null;

    /// <summary> The running event's games (its kollection set's first kollection); null with no event. </summary>
    public ObservableCollection<DetailedKollectionGameViewModel>? Events => KollectionSet?.Kollection.Games;

    [RelayCommand]
    public void SetActiveEventGame(DetailedKollectionGameViewModel game)
    {
        ActiveEventGame = game;
    }

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(EventActive))]
    [NotifyPropertyChangedFor(nameof(Events))]
    private DetailedKollectionSetViewModel? kollectionSet;

    [ObservableProperty]
    private DetailedKollectionGameViewModel? activeEventGame;

    /// <summary>
    /// Wraps the generated ChangeSectionDownCommand in a ThrottledCommand with a 300 ms window, so
    /// rapid scroll input does not jump across several sections.
    /// </summary>
    public ICommand ScrollDownCommand =>
        _scrollDownThrottled ??= new ThrottledCommand(ChangeSectionDownCommand, TimeSpan.FromMilliseconds(300));

    /// <summary>
    /// The section commands take no argument.
    /// </summary>
    public object? ScrollDownParameter => null;

    public ICommand ScrollUpCommand =>
        _scrollUpThrottled ??= new ThrottledCommand(ChangeSectionUpCommand, TimeSpan.FromMilliseconds(300));

    public object? ScrollUpParameter => null;

    #endregion

    #region Event Polling

    /// <summary>
    /// Does nothing while a loop is still running. Otherwise it cancels and disposes any old token
    /// source and starts a fresh loop with a new token.
    /// </summary>
    private void StartEventPolling()
    {
        if (_eventPollingTask is not null && !_eventPollingTask.IsCompleted)
            return;

        _eventPollingCts?.Cancel();
        _eventPollingCts?.Dispose();
        _eventPollingCts = new CancellationTokenSource();
        _eventPollingTask = RunEventPollingAsync(_eventPollingCts.Token);
    }

    /// <summary>
    /// Cancels, then awaits the loop and ignores any exception it ends with. It disposes the token
    /// source only after that, so the running loop never observes a disposed source.
    /// </summary>
    private async Task StopEventPollingAsync()
    {
        if (_eventPollingCts is null)
            return;

        try { await _eventPollingCts.CancelAsync(); } catch { }

        if (_eventPollingTask is not null)
        {
            try { await _eventPollingTask; }
            catch (OperationCanceledException) { }
            catch (Exception) { }
        }

        _eventPollingCts.Dispose();
        _eventPollingCts = null;
        _eventPollingTask = null;
    }

    /// <summary>
    /// Polls once immediately and then once every hour. PollEventStatusAsync takes no token, so
    /// cancellation surfaces from WaitForNextTickAsync, which ends the loop through the outer
    /// catch. The using statement disposes the timer on every exit.
    /// </summary>
    private async Task RunEventPollingAsync(CancellationToken token)
    {
        // Hourly cadence.
        using var timer = new PeriodicTimer(TimeSpan.FromHours(1));

        try
        {
            // Any failure of the first poll other than cancellation is ignored, so the timer loop
            // still starts.
            try { await PollEventStatusAsync(); }
            catch (OperationCanceledException) { throw; }
            catch (Exception) { }

            while (await timer.WaitForNextTickAsync(token))
            {
                try
                {
                    await PollEventStatusAsync();
                }
                catch (OperationCanceledException)
                {
                    throw;
                }
                catch (Exception)
                {
                    // Swallow transient poll failures so one miss doesn't kill the loop.
                }
            }
        }
        catch (OperationCanceledException)
        {
            // Normal cancellation path on ViewModel dispose.
        }
    }

    /// <summary>
    /// Fetches the current status and either reloads the event, clears it on the main thread, or
    /// leaves it alone. If GetEventStatus throws, the recorded status stays unchanged.
    /// </summary>
    private async Task PollEventStatusAsync()
    {
        var currentStatus = await _kollectionService.GetEventStatus();
        var hasLoadedEvent = KollectionSet is not null;

        var shouldRefresh = ShouldRefreshEvent(currentStatus, hasLoadedEvent);
        if (shouldRefresh)
        {
            await RefreshEvent();
        }
        else if (ShouldClearEvent(currentStatus, hasLoadedEvent))
        {
            await Deps.Dispatcher.InvokeOnMainThreadAsync(() =>
            {
                var old = KollectionSet;
                KollectionSet = null;
                ActiveEventGame = null;
                old?.Dispose();
            });
        }

        // Recorded even when nothing was applied, so the next poll compares against this status.
        _lastAppliedEventStatus = currentStatus;
    }

    /// <summary>
    /// Returns true when an event is active and one of these holds: no panel is loaded, the
    /// previous status was inactive, or UpdatedDate has moved forward. For example, a previous
    /// status updated at 10:00 and a current one updated at 11:00, with a panel loaded, trigger a
    /// reload.
    /// </summary>
    private bool ShouldRefreshEvent(PublicEventKollectionStatusDto currentStatus, bool hasLoadedEvent)
    {
        var previous = _lastAppliedEventStatus;

        if (!currentStatus.Active)
            return false;

        // We don't have a panel loaded yet and an event is active — try to load it.
        if (!hasLoadedEvent)
            return true;

        // A loaded panel with no recorded previous status is kept as it is.
        if (previous is null)
            return false;

        // Previously inactive, now active.
        if (!previous.Active && currentStatus.Active)
            return true;

        // Active event metadata changed (for example UpdatedDate advanced).
        if (previous.Active && currentStatus.Active
            && currentStatus.UpdatedDate.HasValue
            && previous.UpdatedDate.HasValue
            && currentStatus.UpdatedDate.Value > previous.UpdatedDate.Value)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Clears only a loaded panel, either when the event goes from active to inactive, or when the
    /// first recorded status is already inactive.
    /// </summary>
    private bool ShouldClearEvent(PublicEventKollectionStatusDto currentStatus, bool hasLoadedEvent)
    {
        var previous = _lastAppliedEventStatus;

        if (!hasLoadedEvent)
            return false;

        if (previous is null)
            return !currentStatus.Active;

        return previous.Active
            && !currentStatus.Active;
    }

    #endregion

    /// <summary>
    /// Blank or whitespace input does nothing. The trimmed text is passed as IncomingSearch, and
    /// the box is cleared only after the navigation call returns.
    /// </summary>
    [RelayCommand]
    public async Task StartAiConvo()
    {
        if (string.IsNullOrWhiteSpace(SearchContent))
        {
            return;
        }

        var curSearchContent = SearchContent.Trim();
        await GoToPageAsync(
            "AISearchPage",
            NavigationPageName.AiChat,
            true,
            new Dictionary<string, object> { { "IncomingSearch", curSearchContent } },
            false,
            false);
        SearchContent = string.Empty;
    }

    /// <summary>
    /// Prefers selecting the shell's Library flyout item so the shell's own selection state
    /// updates. It falls back to page navigation when the shell or that item is not found.
    /// </summary>
    [RelayCommand]
    private async Task NavigateToLibrary()
    {
        if (Shell.Current is GamerAppShell gamerShell)
        {
            var libraryFlyoutItem = gamerShell.Items
                .OfType<SolrelioFlyoutItem>()
                .FirstOrDefault(a => a.Key == NavigationPageName.Library);

            if (libraryFlyoutItem is not null)
            {
                await gamerShell.ViewModel.SelectFlyout(libraryFlyoutItem);
                return;
            }
        }

        await GoToPageAsync("LibraryPage", NavigationPageName.Library, true, new Dictionary<string, object>(), false, false);
    }

    /// <summary>
    /// Passes the whole query object as IncomingPrompt. Queries whose Query is null are ignored.
    /// </summary>
    [RelayCommand]
    public async Task ConvoTabClicked(KaiQuery query)
    {
        if (query.Query is not null)
        {
            await GoToPageAsync(
                "AISearchPage",
                NavigationPageName.AiChat,
                true,
                new Dictionary<string, object> { { "IncomingPrompt", query } },
                false,
                false);
        }
    }

    /// <summary>
    /// Hides the splash on failure too, so a failed load does not leave the startup splash showing.
    /// </summary>
    protected override void OnInitializationFailed(Exception ex)
    {
        ShellManagementService.HideStartupSplash();
        base.OnInitializationFailed(ex);
    }

    /// <summary>
    /// Synchronous teardown. It cancels polling without waiting for the loop, tolerates a token
    /// source that is already disposed, and disposes every kollection view model that may still be
    /// held.
    /// </summary>
    private void TearDown()
    {
        _libraryStore.LibraryLoaded -= OnLibraryLoaded;
        _libraryStore.GameUpdated   -= OnLibraryGameUpdated;

        try { _eventPollingCts?.Cancel(); }
        catch (ObjectDisposedException) { }
        _eventPollingCts?.Dispose();
        _eventPollingCts = null;

        FeaturedKollection?.Dispose();
        ZendaviaPlusKollection?.Dispose();
        KollectionSet?.Dispose();
    }

    /// <summary>
    /// Teardown runs only for explicit disposal, not for the finalizer path.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            TearDown();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Stops polling and waits for the loop before the synchronous Dispose, so no poll is still
    /// running when the kollection view models are disposed. StopEventPollingAsync nulls the token
    /// source, so TearDown then finds nothing to cancel.
    /// </summary>
    public async ValueTask DisposeAsync()
    {
        await StopEventPollingAsync();
        Dispose();
    }

    /// <summary>
    /// Only InvalidOperationException and OperationCanceledException are logged and swallowed. Any
    /// other exception fails InitializeAsync.
    /// </summary>
    private async Task WaitForLibraryAsync()
    {
        try
        {
            await _libraryStore.EnsureLoadedAsync();
        }
        catch (Exception ex) when (ex is InvalidOperationException or OperationCanceledException)
        {
            Logger.LogWarning(ex, "Library is not loaded yet; Home's library section fills in when it loads.");
        }
    }

    /// <summary>
    /// Library events may arrive off the main thread, so the collection is replaced through
    /// MainThread.
    /// </summary>
    private void OnLibraryLoaded(object? sender, EventArgs e)
    {
        MainThread.BeginInvokeOnMainThread(() =>
        {
            TopLibraryGames = new ObservableCollection<InventoryGame>(
                _libraryStore.Games.Where(g => !g.Hidden).Take(8));
        });
    }

    /// <summary>
    /// The id is not used. Any single-game update rebuilds the whole top-eight list.
    /// </summary>
    private void OnLibraryGameUpdated(object? sender, long id)
    {
        MainThread.BeginInvokeOnMainThread(() =>
        {
            TopLibraryGames = new ObservableCollection<InventoryGame>(
                _libraryStore.Games.Where(g => !g.Hidden).Take(8));
        });
    }

    /// <summary>
    /// The integer is cast without a range check. A value outside 0 to 4 reaches the default arm in
    /// OnCurrentSectionChanged, which throws ArgumentOutOfRangeException.
    /// </summary>
    [RelayCommand]
    public void ChangeSection(int section) =>
        CurrentSection = (HomeSection)section;

    /// <summary>
    /// Moves one section down and stops at App.
    /// </summary>
    [RelayCommand]
    public void ChangeSectionDown()
    {
        var current = (int)CurrentSection;
        var max     = (int)HomeSection.App;
        if (current >= max) return;

        var next    = current + 1;
        // With no event loaded, Featured (0) goes straight to Suggested (2), skipping Event (1).
        if (!EventActive && current == (int)HomeSection.Featured)
            next += 1;

        CurrentSection = (HomeSection)next;
    }

    /// <summary>
    /// Moves one section up and stops at Featured.
    /// </summary>
    [RelayCommand]
    public void ChangeSectionUp()
    {
        var current = (int)CurrentSection;
        if (current <= 0) return;

        var prev = current - 1;
        // With no event loaded, Suggested (2) goes straight back to Featured (0).
        if (!EventActive && current == (int)HomeSection.Suggested)
            prev -= 1;

        CurrentSection = (HomeSection)prev;
    }

    [RelayCommand]
    public void SetActiveGame(DetailedKollectionGameViewModel game)
    {
        ActiveGame = game;
    }

    /// <summary>
    /// The flags follow the Zendavia+ games, so they are rebuilt whenever that kollection or the
    /// active game changes.
    /// </summary>
    partial void OnZendaviaPlusKollectionChanged(DetailedKollectionViewModel? value)
    {
        RebuildFeaturedGameActiveStates();
    }

    partial void OnActiveGameChanged(DetailedKollectionGameViewModel? value)
    {
        RebuildFeaturedGameActiveStates();
    }

    /// <summary>
    /// Records a page view for every section change, including changes made through the scroll
    /// commands.
    /// </summary>
    partial void OnCurrentSectionChanged(HomeSection value)
    {
        var page = value switch
        {
            HomeSection.Featured  => NavigationPageName.HubFeatured,
            HomeSection.Event     => NavigationPageName.Event,
            HomeSection.App       => NavigationPageName.HubApps,
            HomeSection.Suggested => NavigationPageName.HubSuggested,
            HomeSection.Recent    => NavigationPageName.HubContinueExploring,
            _ => throw new ArgumentOutOfRangeException(nameof(value), value, null),
        };

        TrackNavigation(NavigationAnalyticsAction.PageViewed, page);
    }

    /// <summary>
    /// Compares by reference, so only the exact ActiveGame instance is marked. An equal game from
    /// another kollection is not.
    /// </summary>
    private void RebuildFeaturedGameActiveStates()
    {
        var games = ZendaviaPlusKollection?.Games;
        FeaturedGameActiveStates = games is null
            ? new ObservableCollection<bool>()
            : new ObservableCollection<bool>(games.Select(game => ReferenceEquals(game, ActiveGame)));
    }

    /// <summary>
    /// Replaces the whole collection with the first page of recommendations.
    /// </summary>
    [RelayCommand]
    private async Task RefreshSuggestedGames()
    {
        var suggesteds = await _userHomeService.GetRecommended(PaginationFilter);

        RecommendedGames = new ObservableCollection<Models.Stores.RecommendedGame>(suggesteds);
    }

    /// <summary>
    /// Wraps each organization in a card view model that shares this view model's Identifier and
    /// organization service.
    /// </summary>
    [RelayCommand]
    private async Task RefreshOrganizations()
    {
        var favoriteOrganizations = await _organizationService.GetOrganizations();

        FavoriteOrganizations = new ObservableCollection<StoreOrganizationCardViewModel>
        (
            favoriteOrganizations.Select(org => new StoreOrganizationCardViewModel(Deps, org, _organizationService, Identifier))
        );
    }

    /// <summary>
    /// Clears IsActive on the previous selection before flagging the new game, so the active flag
    /// moves from one recommended game to the next.
    /// </summary>
    [RelayCommand]
    public void SelectRecommendedGame(Models.Stores.RecommendedGame game)
    {
        try
        {
            var currentItem = ActiveRecommendedGame;
            if (currentItem is null)
            {
            }
            else
            {
                currentItem.IsActive = false;
            }

            ActiveRecommendedGame = game;
            ActiveRecommendedGame.IsActive = true;
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Launches using the library entry attached to the active game during InitializeAsync. Without
    /// an entry or a default source, nothing happens.
    /// </summary>
    [RelayCommand]
    private async Task PlayGame()
    {
        var defaultSource = ActiveGame?.InventoryGame?.DefaultSource;

        if (defaultSource is null)
            return;

        await _gameLauncherService.LaunchGameOrOpenStore(defaultSource);
    }

    /// <summary>
    /// Flips the Favorite metadata flag for the game in the library store. A null game does
    /// nothing.
    /// </summary>
    [RelayCommand]
    private async Task ToggleFavorite(InventoryGame? game)
    {
        if (game is null)
            return;

        await _libraryStore.ToggleGameMetadataBoolean(game.Id, GameMetadataBoolean.Favorite);
    }

    /// <summary>
    /// Opens the discover page for the recommended game's id.
    /// </summary>
    [RelayCommand]
    private async Task DiscoverMore(Models.Stores.RecommendedGame? game)
    {
        if (game.Game is not null)
        {
            await GoToPageAsync(
                "DiscoverPage",
                NavigationPageName.DiscoverMore,
                true,
                new Dictionary<string, object> { { "GameId", game.Game.Id } },
                false,
                false);
        }
    }


    /// <summary>
    /// Takes the rating from ActiveGame if its id matches, otherwise from the active recommended
    /// game, otherwise an empty ParentalRating. The click history record is sent without being
    /// awaited, so navigation does not wait on it.
    /// </summary>
    [RelayCommand]
    private async Task NavigateToGameDetailsPage(long id)
    {
        var rating = ActiveGame?.Id == id
            ? ActiveGame?.Rating
            : ActiveRecommendedGame?.Game?.Id == id
            ? ActiveRecommendedGame?.Game?.Rating
            : null;

        _accountProductHistoryService.Create(new AccountProductHistory() { ProductId = id, ActionType = "clicked" }).SafeFireAndForget();

        await GoToPageAsync(
            "GameDetailsPage",
            NavigationPageName.GameDetails,
            true,
            new Dictionary<string, object>
            {
                { "GameId", id },
                { "Rating", rating ?? new ParentalRating() },
            },
            false,
            false);
    }

    /// <summary>
    /// Same flow as NavigateToGameDetailsPage, but the rating comes from the library game itself.
    /// </summary>
    [RelayCommand]
    private async Task NavigateToInventoryGameDetailsPage(InventoryGame? game)
    {
        _accountProductHistoryService.Create(new AccountProductHistory() { ProductId = game.Id, ActionType = "clicked" }).SafeFireAndForget();

        await GoToPageAsync(
            "GameDetailsPage",
            NavigationPageName.GameDetails,
            true,
            new Dictionary<string, object>
            {
                { "GameId", game.Id },
                { "Rating", game.Rating ?? new ParentalRating() },
            },
            false,
            false);
    }

    /// <summary>
    /// Looks for the active game's link with the fixed type string. If one is found, it passes a
    /// StoreOrganization carrying only a fixed Id, together with this view model's Identifier and
    /// the link URL, to the organization service's Select.
    /// </summary>
    [RelayCommand]
    private async Task NavigateToQuarorioUrl()
    {
        var quarorioLink = ActiveGame?.Links
            .FirstOrDefault(a => a.Type == "GreenManGaming");

        if (quarorioLink is not null)
        {
            await _organizationService.Select(new Models.Stores.StoreOrganization() { Id = -1000 }, Identifier, quarorioLink.Url);
        }
    }
}
