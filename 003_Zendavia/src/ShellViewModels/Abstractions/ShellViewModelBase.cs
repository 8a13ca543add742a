/*
 * Backs an app shell's view model and routes page navigation, tab (flyout) switching, busy
 * tracking and online/offline transitions through one place. Navigation goes through
 * GoToPageAsync. It moves to the main thread, blocks every route but the offline page while
 * offline, and lets the redirection service cancel, reroute or replace the move with a popup. It
 * then records analytics, stops media and drives the shell. Tab moves from focus commands are
 * debounced into SelectFlyout, which pops to the root before switching, while busy state merges a
 * main-thread counter with thread-safe claims and connectivity changes are chained so each
 * transition finishes before the next begins.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using CommunityToolkit.Maui;
using CommunityToolkit.Maui.Views;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Zendavia.Analytics;
using Zendavia.Controls;
using Zendavia.Controls.Popups;
using Zendavia.Extensions;
using Zendavia.InternalMessages.Analytics.Navigation;
using Zendavia.InternalMessages.ViewModelMessages;
using Zendavia.Logging;
using Zendavia.Models;
using Zendavia.Mvvm;
using Zendavia.Navigation.Redirection;
using Zendavia.Pages;
using Zendavia.Resources.Strings;
using Zendavia.Services;
using Zendavia.Services.Popups;
using Zendavia.Services.StateManagement;
using Zendavia.Shared.Enums;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Zendavia.Shells.Abstractions;
using System.Diagnostics.CodeAnalysis;
using LormeDor.Focus;
using Zendavia.StateManagement;
using Zendavia.Utilities;

namespace Zendavia.ShellViewModels.Abstractions;

public abstract partial class ShellViewModelBase
    : ZendaviaViewModel,
        INavigationOwner,
        IFocusNextTab,
        IFocusCommand,
        IFocusPrevTab,
        IFocusNextPage,
        IFocusPrevPage
{
    private readonly INavigationRedirectionService _navigationRedirectionService;
    private readonly IMediaPlaybackService _mediaPlaybackService;
    private readonly IUserSession _userSession;
    protected readonly IUpdateService _updateService;
    protected readonly IConnectivityService _connectivityService;
    protected readonly IServiceProvider _serviceProvider;
    protected readonly IZendaviaPopupPresenter _popupPresenter;
    protected readonly IShellManagementService _shellManagementService;

    /// <summary>
    /// Created on first use for the concrete runtime type, so log entries carry the derived shell
    /// view model's category rather than this base class.
    /// </summary>
    private ILogger? _shellLogger;
    internal ILogger ShellLogger =>
        _shellLogger ??= Deps.LoggerFactory.CreateLogger(GetType());

    private readonly IExceptionReporter _exceptionReporter;

    private IExceptionReporter ExceptionReporter => _exceptionReporter;

    /// <summary>
    /// Starts true; UpdateIsRoot recomputes it from the navigation stack after GoToPageAsync and
    /// PopToRootAsync.
    /// </summary>
    [ObservableProperty]
    public partial bool IsRoot { get; set; } = true;

    /// <summary>
    /// Counts outstanding SetIsBusy(true) calls; it changes on the main thread because the busy
    /// message handler moves there first, and it raises IsBusy's change notification with its own.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(IsBusy))]
    public partial int BusyCount { get; set; }

    [ObservableProperty]
    public partial bool CanBack { get; set; }

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(HasCartItems))]
    public partial int CartCount { get; set; }

    [ObservableProperty]
    public partial AccountRole ActiveRole { get; set; }

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(PopupOpened))]
    public partial bool ProfileOpened { get; set; }

    /// <summary>
    /// True when the profile overlay is open. Derived from
    /// <see cref="ProfileOpened"/>; subclasses may add their own conditions.
    /// </summary>
    public virtual bool PopupOpened => ProfileOpened;

    /// <summary>
    /// Index into the shell's full Items list (disabled items included) of the last selected tab;
    /// the next/previous commands start stepping from here.
    /// </summary>
    private int _currFlyoutIndex;
    /// <summary>
    /// Makes CheckAccountTypeGateAsync run its checks once per instance.
    /// </summary>
    private bool _hasCheckedAccountType;

    public bool HasCartItems => CartCount > 0;

    [ObservableProperty]
    public partial bool OfflineMode { get; set; }
    private readonly TimeProvider _timeProvider;
    /// <summary>
    /// Number of live busy claims; changed with Interlocked because claims may be released from any
    /// thread.
    /// </summary>
    private int _busyClaimCount;
    private static readonly TimeSpan _busyClaimTimeout = TimeSpan.FromSeconds(30);

    /// <summary>
    /// Sent with every navigation redirection request and used to pick the window that hosts this
    /// shell's popups.
    /// </summary>
    public long Identifier { get; }

    public long? InitializationIdentifier { get; }

    protected AppShellBase? Current { get; private set; }

    // ── Startup popup gate ──
    // Completes once the startup popups have been handled.
    private readonly TaskCompletionSource _startupPopupsComplete =
        new(TaskCreationOptions.RunContinuationsAsynchronously);
    /// <summary>
    /// Other code can await this until MarkStartupPopupsComplete runs. Continuations run
    /// asynchronously, so waiters do not resume inside the caller of MarkStartupPopupsComplete, and
    /// TrySetResult makes repeat calls harmless.
    /// </summary>
    public Task StartupPopupsComplete => _startupPopupsComplete.Task;
    protected void MarkStartupPopupsComplete() => _startupPopupsComplete.TrySetResult();

    // ── Connectivity gate ──
    // Offline/back navigations are chained so they never race with each other;
    // a fast online→offline→online flap must not overtake the offline page itself.
    private Task _connectivityTransition = Task.CompletedTask;

    /// <summary>
    /// The task from HandleInitialization; exceptions from Initialize and InitializeAsync are
    /// caught and handed to OnInitializationFailed instead of faulting it.
    /// </summary>
    public Task Initialization { get; }

    public bool IsBusy
    {
        // Busy if either the SetIsBusy counter or the claim counter is positive; for example,
        // BusyCount 0 with one live claim still reads true.
        get => BusyCount > 0 || Volatile.Read(in _busyClaimCount) > 0;
    }

    /// <summary>
    /// Merges rapid next/previous tab presses into one selection after 400 ms of quiet.
    /// </summary>
    private readonly Debouncer _flyoutDebouncer = new(milliseconds: 400);
    /// <summary>
    /// Incremented for each debounced request; a callback whose captured version is no longer
    /// current returns without selecting.
    /// </summary>
    private int _flyoutRequestVersion = 0;
    private FlyoutItem? _pendingFlyout;

    /// <summary>
    /// Runs after this shell VM has yielded the construction boundary, so
    /// initialization failures are handled outside the constructor.
    /// </summary>
    private async Task HandleInitialization()
    {
        // Hands control back to the constructor first, so Initialize and InitializeAsync do not
        // run inline within it.
        await Task.Yield();

        try
        {
            Initialize();
            await InitializeAsync();
        }
        catch (Exception ex)
        {
            OnInitializationFailed(ex);
        }
    }

    /// <summary>
    /// Default handling only logs; derived shells may override to react to a failed start.
    /// </summary>
    protected virtual void OnInitializationFailed(Exception ex)
    {
        ShellLogger.LogError(ex, "{ShellViewModelType} initialization failed", GetType().Name);
    }

    protected ShellViewModelBase(ShellInitializationContext ctx)
        : base(ctx.ViewModelDeps)
    {
        _updateService = ctx.UpdateService;
        _mediaPlaybackService = ctx.MediaPlaybackService;
        _connectivityService = ctx.ConnectivityService;
        _navigationRedirectionService = ctx.NavigationRedirectionService;
        _userSession = ctx.UserSession;
        Identifier = ctx.Identifier;
        InitializationIdentifier = ctx.InitializationIdentifier;
        _serviceProvider = ctx.ServiceProvider;
        _exceptionReporter = ctx.ExceptionReporter;
        _popupPresenter = ctx.ServiceProvider.GetRequiredService<IZendaviaPopupPresenter>();
        _shellManagementService = ctx.ServiceProvider.GetRequiredService<IShellManagementService>();
        _timeProvider = ctx.ServiceProvider.GetRequiredService<TimeProvider>();
        // Started after all the dependency fields above are assigned, since the initialization
        // methods read them once the yield resumes.
        Initialization = HandleInitialization();

        // Busy requests from anywhere in the app arrive as messages and are applied on the main
        // thread, so BusyCount's non-atomic increment and its notifications stay on the UI thread.
        Deps.Messenger.Register<SetShellViewModelsBusyMessage>(
            this,
            (recipient, msg) =>
            {
                if (MainThread.IsMainThread)
                {
                    SetIsBusy(msg.Value);
                }
                else
                {
                    MainThread.BeginInvokeOnMainThread(() => SetIsBusy(msg.Value));
                }
            }
        );

        // Tab commands go through the debounced selectors; page commands ask the shell management
        // service to rotate forward (true) or back (false).
        NextTabCommand = new Command(() => SelectNextFlyoutDebounced());
        PrevTabCommand = new Command(() => SelectPreviousFlyoutDebounced());
        NextPageCommand = new Command(() => _shellManagementService.Rotate(true));
        PrevPageCommand = new Command(() => _shellManagementService.Rotate(false));
    }

    [RelayCommand]
    private void ToggleOfflineMode() 
    {
        // The property is read back from the service after the toggle, so it shows whatever state
        // the service actually holds.
        _connectivityService.SetOfflineMode(!_connectivityService.OfflineMode);
        OfflineMode = _connectivityService.OfflineMode;
    }

    public Task HandleConnectivityChangedAsync(bool isOnline)
    {
        // Re-enters on the main thread so the chain field below is only read and written there.
        if (!Deps.Dispatcher.IsMainThread)
        {
            return Deps.Dispatcher.InvokeOnMainThreadAsync(() => HandleConnectivityChangedAsync(isOnline));
        }

        // Each transition awaits the one before it. Example: offline then online arriving quickly
        // runs the offline navigation to completion before the online step checks for OfflinePage
        // and leaves it.
        return _connectivityTransition = RunConnectivityTransitionAsync(_connectivityTransition, isOnline);
    }

    private async Task RunConnectivityTransitionAsync(Task previous, bool isOnline)
    {
        // Every transition catches and logs its own failures after this await, so a failed step
        // does not stop later ones in the chain.
        await previous;
        try
        {
            if (isOnline)
            {
                // Going online only matters when OfflinePage is on screen; otherwise nothing
                // happens.
                if (IsShowingOfflinePage)
                {
                    await LeaveOfflinePageAsync();
                }

                return;
            }

            // Already on OfflinePage, so a repeated offline signal does not push a second copy.
            if (IsShowingOfflinePage)
            {
                return;
            }

            // Dismiss the popup before installing OfflinePage so the modal sheet
            // cannot paint over it. The availability check immediately before
            // navigation prevents a restore between awaits from exposing stale
            // offline UI.
            if (!await PrepareForOfflinePageAsync())
            {
                // No shell, or a modal page is still open after closing the popup, so OfflinePage
                // is not shown.
                return;
            }

            // Connectivity came back while the popup was closing; skipping here keeps a stale
            // offline page from appearing.
            if (_connectivityService.IsOnline)
            {
                return;
            }

            // With allowDuplicates true the call goes straight to GoToAsync, and OfflinePage is
            // the one route GoToPageAsync lets through while offline.
            await GoToPageAsync(
                "OfflinePage",
                Zendavia.Analytics.NavigationPageName.Untracked,
                false,
                new Dictionary<string, object>(),
                allowDuplicates: true,
                forceNew: false,
                popPage: false);
        }
        catch (Exception ex)
        {
            ShellLogger.LogError(ex, "Connectivity transition to online={IsOnline} failed", isOnline);
        }
    }

    protected virtual bool IsShowingOfflinePage => Current?.CurrentPage is OfflinePage;

    /// <summary>
    /// Returns true only when a shell exists and, after its active popup is closed, has no modal
    /// pages left.
    /// </summary>
    protected virtual Task<bool> PrepareForOfflinePageAsync() =>
        Deps.Dispatcher.InvokeOnMainThreadAsync(async () =>
        {
            if (Current is null)
            {
                return false;
            }

            await Current.CloseActivePopupAsync(true);
            return Current.Navigation.ModalStack.Count == 0;
        });

    /// <summary>
    /// By default the shell leaves OfflinePage with a back navigation; derived shells may override
    /// this.
    /// </summary>
    protected virtual Task LeaveOfflinePageAsync() => Back();

    public virtual void Initialize() { }

    public virtual Task InitializeAsync()
    {
        // Copies the session's current role onto the bindable property; overrides need to call
        // this base method to keep that.
        ActiveRole = _userSession.CurrentAccountRole;
        return Task.CompletedTask;
    }

    /// <summary>
    /// Only the first shell is kept; later calls are ignored, so the view model stays bound to one
    /// shell.
    /// </summary>
    public void SetCurrentShell(AppShellBase current)
    {
        if (Current is null)
        {
            Current = current;
        }
    }

    /// <summary>
    /// True increments; false decrements but never below zero. Example: true, true, false leaves 1
    /// and IsBusy stays true; an extra false at 0 is ignored.
    /// </summary>
    public void SetIsBusy(bool value)
    {
        if (value)
        {
            BusyCount++;
        }
        else
        {
            if (BusyCount > 0)
            {
                BusyCount--;
            }
        }
    }

    /// <summary>
    /// Returns a claim for the caller to dispose, built with the key, SetBusyClaimed as its
    /// callback, the logger, the clock and the 30-second timeout.
    /// </summary>
    public IDisposable BeginBusy(string key)
    {
        return new BusyClaim(
            key,
            SetBusyClaimed,
            ShellLogger,
            _timeProvider,
            _busyClaimTimeout
        );
    }

    private void SetBusyClaimed(bool value)
    {
        if (value)
        {
            Interlocked.Increment(ref _busyClaimCount);
        }
        else
        {
            Interlocked.Decrement(ref _busyClaimCount);
        }

        // The counter may change off the UI thread, but the IsBusy notification is raised on the
        // main thread.
        if (Deps.Dispatcher.IsMainThread)
        {
            OnPropertyChanged(nameof(IsBusy));
        }
        else
        {
            Deps.Dispatcher.BeginInvokeOnMainThread(() => OnPropertyChanged(nameof(IsBusy)));
        }
    }

    public void SetCanBack(bool value)
    {
        CanBack = value;
    }

    [RelayCommand]
    public async Task Back(string pages = "..")
    {
        // Null or empty means one level up.
        if (string.IsNullOrEmpty(pages))
        {
            pages = "..";
        }

        if (Current is not null)
        {
            ExceptionReporter.LeaveBreadcrumb("Navigation: Back");
            // GoToPageAsync sets CanBack to true after navigating; the check below clears it again
            // when the pop reached the root.
            await GoToPageAsync(pages, NavigationPageName.Untracked, true, new Dictionary<string, object>());
            if (Current.Navigation.NavigationStack.Count == 1)
            {
                CanBack = false;
            }
        }
    }

    [RelayCommand]
    public async Task Support()
    {
        try
        {
            // The service provider supplies the popup's dependencies, and the current app version
            // is passed as an extra constructor argument.
            var popup = ActivatorUtilities.CreateInstance<SettingsInfoPopup>(
                _serviceProvider,
                _updateService.CurrentVersion
            );
            await _popupPresenter.ShowAsync(
                popup,
                PopupHost.Window(Identifier),
                new PopupOptions { Shape = null }
            );
        }
        catch (Exception ex)
        {
            ShellLogger.LogError(ex, "Failed to show support popup");
        }
    }

    /// <summary>
    /// Does nothing here; derived shells override it to close their own popups, and PopToRootAsync
    /// and GoToRoleSelectPage call it.
    /// </summary>
    [RelayCommand]
    public virtual void ClosePopups()
    {

    }
    [RelayCommand]
    public virtual async Task SelectFlyout(FlyoutItem flyoutItem)
    {
        if (Current is null)
            return;

        // Tab changes are refused entirely while offline.
        if (!_connectivityService.IsOnline)
            return;

        // An authenticated user with a known role other than admin who has not yet picked an
        // account type is sent to the selection page instead of the tab. The tab selection is then dropped.
        if (!_userSession.IsAccountTypeSelected
            && _userSession.CurrentRole is not (Role.None or Role.Admin)
            && _userSession.IsAuthenticated)
        {
            await GoToPageAsync(
                "AccountTypeSelectionPage",
                NavigationPageName.AccountTypeChoice,
                true,
                new Dictionary<string, object>(),
                allowDuplicates: false);
            return;
        }

        ExceptionReporter.LeaveBreadcrumb(
            "Navigation: SelectFlyout",
            new() { ["title"] = flyoutItem.Title ?? Strings.Common_Misc_Unknown }
        );

        // Only Solrelio flyout items raise a page-view event here, and one without a Key is
        // tracked as Untracked.
        if (flyoutItem is SolrelioFlyoutItem solrelioFlyoutItem)
        {
            var name = NavigationPageName.Untracked;
            if (solrelioFlyoutItem.Key.HasValue)
            {
                name = solrelioFlyoutItem.Key.Value;
            }

            TrackNavigation(NavigationAnalyticsAction.PageViewed, name);
        }

        try
        {
            // CanBack is cleared before popping, so it stays false if the new tab shows only its
            // root.
            SetCanBack(false);
            // Stops media, closes popups and pops the current tab to its root before the switch.
            await PopToRootAsync();
            Current.CurrentItem = flyoutItem;
            // The index is stored only when the item is among the shell's items; otherwise the
            // stepping position stays as it was.
            var index = Current.Items.Cast<FlyoutItem>().ToList().IndexOf(flyoutItem);
            if (index > -1)
            {
                _currFlyoutIndex = index;
            }
            // Checks the stack of the tab just selected; if it already holds pushed pages, back is
            // enabled again.
            if (Current?.Navigation.NavigationStack.Count > 1)
            {
                SetCanBack(true);
            }
        }
        catch (Exception ex)
        {
            ShellLogger.LogError(ex, "Failed to select flyout item");
        }
    }

    [RelayCommand]
    async Task CheckForUpdates()
    {
        // forceNew with allowDuplicates false reloads BootstrapPage even when it is already
        // current, by going up one level and navigating again.
        await GoToPageAsync(
            "BootstrapPage",
            NavigationPageName.Untracked,
            true,
            new Dictionary<string, object>(),
            allowDuplicates: false,
            forceNew: true
        );
    }

    [RelayCommand]
    public async Task GoToTransferPageAsync()
    {
        // Finds the downloads tab by its localized title; if the shell has no such tab,
        // TransferPage is pushed as a page instead.
        var downloadItem = Current?.Items.Cast<FlyoutItem>().FirstOrDefault(a =>
            a.Title == Strings.Common_Navigation_Downloads
        );
        if (downloadItem is not null)
        {
            await SelectFlyout(downloadItem);
        }
        else
        {
            await GoToPageAsync(
                "TransferPage",
                NavigationPageName.Downloads,
                true,
                new Dictionary<string, object>(),
                allowDuplicates: false,
                forceNew: true
            );
        }
    }

    /// <summary>
    /// Steps to the next enabled tab and stops at the last one without wrapping. Example: A
    /// (enabled), B (disabled), C (enabled) at index 0 give the enabled list [A, C]; A sits at 0,
    /// so C is chosen and the index becomes 2. If the stored item is disabled, IndexOf gives -1 and
    /// the first enabled item is chosen.
    /// </summary>
    private void SelectNextFlyoutDebounced()
    {
        var current = Current?.Items.Cast<FlyoutItem>().ElementAtOrDefault(_currFlyoutIndex);
        var enabledItems = Current?.Items.Cast<FlyoutItem>()
            .Where(a => a.IsEnabled)
            .ToList();
        if (enabledItems is null || enabledItems.Count == 0 || current is null)
            return;
        var index = enabledItems.IndexOf(current) + 1;
        if (index < enabledItems.Count)
        {
            // Stored as an index into the full list rather than the enabled list, and updated
            // before the debounced select runs, so quick repeated presses keep stepping.
            _currFlyoutIndex = Current!.Items.Cast<FlyoutItem>().ToList().IndexOf(enabledItems[index]);
            DebouncedSelectFlyout(enabledItems[index]);
        }
    }
    /// <summary>
    /// Mirrors the next selector and stops at the first enabled item; if the stored item is
    /// disabled the index becomes -2 and nothing is selected.
    /// </summary>
    private void SelectPreviousFlyoutDebounced()
    {
        var current = Current?.Items.Cast<FlyoutItem>().ElementAtOrDefault(_currFlyoutIndex);
        var enabledItems = Current?.Items.Cast<FlyoutItem>()
            .Where(a => a.IsEnabled)
            .ToList();
        if (enabledItems is null || enabledItems.Count == 0 || current is null)
            return;
        var index = enabledItems.IndexOf(current) - 1;
        if (index >= 0)
        {
            _currFlyoutIndex = Current!.Items.Cast<FlyoutItem>().ToList().IndexOf(enabledItems[index]);
            DebouncedSelectFlyout(enabledItems[index]);
        }
    }
    /// <summary>
    /// Each call raises the version, so when the debounced action fires only the latest request
    /// selects its tab and a burst of presses lands on the final item.
    /// </summary>
    private void DebouncedSelectFlyout(FlyoutItem flyout)
    {
        _pendingFlyout = flyout;
        var myVersion = ++_flyoutRequestVersion;
        _flyoutDebouncer.Debounce(() =>
        {
            if (myVersion != _flyoutRequestVersion) return;
            SelectFlyout(flyout);
        });
    }

    [RelayCommand]
    private async Task GoToRoleSelectPage()
    {
        await GoToPageAsync(
            "RoleChoicePage",
            NavigationPageName.RoleChoice,
            true,
            new Dictionary<string, object>(),
            allowDuplicates: false
        );
        // Popups are closed after the navigation attempt, whether or not it moved.
        ClosePopups();
    }

    [RelayCommand]
    private void ToggleProfileOpened()
    {
        ProfileOpened = !ProfileOpened;
    }

    /// <summary>
    /// Generated change hook for ProfileOpened; it forwards to a virtual method so derived shells
    /// can react when the profile overlay opens or closes.
    /// </summary>
    [SuppressMessage("CommunityToolkit.Mvvm", "MVVMTK0001:Mark partial members with [ObservableProperty] instead", Justification = "Shell VM into App VM does not work")]
    partial void OnProfileOpenedChanged(bool value)
    {
        OnProfileOpenedStateChanged(value);
    }

    protected virtual void OnProfileOpenedStateChanged(bool value)
    {
    }

    /// <summary>
    /// Navigates to the provided path.
    /// </summary>
    public virtual async Task GoToPageAsync(
        string path,
        NavigationPageName pageName,
        bool animate,
        Dictionary<string, object>? args,
        bool allowDuplicates = true,
        bool forceNew = false,
        bool popPage = false
    )
    {
        // Re-invokes itself on the main thread with the same arguments and waits, so all shell
        // navigation below runs on the main thread.
        if (!MainThread.IsMainThread)
        {
            await MainThread.InvokeOnMainThreadAsync(() =>
                GoToPageAsync(path, pageName, animate, args, allowDuplicates, forceNew, popPage)
            );
            return;
        }

        if (Current == null) return;

        // While offline, every route except OfflinePage is dropped silently.
        if (!_connectivityService.IsOnline && path != "OfflinePage")
            return;

        ExceptionReporter.LeaveBreadcrumb("Navigation: GoToPage", new() { ["page"] = path });
        try
        {
            var request = new NavigationRedirectionRequest(
                Identifier,
                path,
                pageName,
                animate,
                args,
                allowDuplicates,
                forceNew,
                popPage
            );
            // The redirection service decides whether navigation proceeds, is cancelled, is
            // replaced by a popup or is rerouted.
            var result = await _navigationRedirectionService.EvaluateAsync(request);

            switch (result.Kind)
            {
                case NavigationRedirectionKind.Cancel:
                    return;

                case NavigationRedirectionKind.ShowPopup:
                    if (result.PopupType is null)
                        return;

                    // The popup type is resolved from the service provider and shown as a single
                    // popup on this shell's window; no navigation follows.
                    var popup = (Popup)_serviceProvider.GetRequiredService(result.PopupType);
                    await _popupPresenter.ShowSingleAsync(
                        popup,
                        PopupHost.Window(Identifier),
                        new PopupOptions { Shape = null }
                    );
                    return;

                case NavigationRedirectionKind.RedirectToPage:
                    // A redirect missing its path or page name is treated as a cancel.
                    if (result.RedirectPath is null || result.RedirectPageName is null)
                        return;

                    path = result.RedirectPath;
                    pageName = result.RedirectPageName.Value;
                    animate = result.Animate;
                    // Redirect arguments are copied into a fresh dictionary, and null becomes an
                    // empty one.
                    args = result.Args?.ToDictionary(x => x.Key, x => x.Value) ?? new();
                    allowDuplicates = result.AllowDuplicates;
                    forceNew = result.ForceNew;
                    popPage = result.PopPage;
                    break;

                // Allow, and any kind not listed above, fall through to navigation with the
                // current arguments.
                case NavigationRedirectionKind.Allow:
                    break;
            }

            // The page view is recorded before navigating, using the redirected page name when
            // rerouted.
            TrackNavigation(NavigationAnalyticsAction.PageViewed, pageName);

            // Stop any active media playback before navigating.
            await _mediaPlaybackService.StopAsync();

            // Small delay to let media player fully release before navigation.
            await Task.Delay(50);

            // Flags are checked in this order: allowDuplicates wins over popPage, and popPage over
            // forceNew.
            if (allowDuplicates)
            {
                await Current.GoToAsync((ShellNavigationState)path, animate, args);
            }
            else if (popPage)
            {
                // Only pop if there's more than one page in the navigation stack
                if (Current.Navigation.NavigationStack.Count > 1)
                {
                    // Pops without animation so that only the following move is animated.
                    await Current.Navigation.PopAsync(false);
                }
                await Current.GoToAsync((ShellNavigationState)path, animate, args);
            }
            else
            {
                // The current page's type name is compared with the route as its last dotted
                // segment. For example, "Zendavia.Pages.TransferPage" gives "TransferPage", which
                // matches the route "TransferPage".
                var name = Current.CurrentPage.ToString()!.Split('.');
                // Navigates when the current page differs from the route. If they match, forceNew
                // goes up one level and pushes the route again, and without forceNew nothing is
                // pushed; for example, on TransferPage with path TransferPage and forceNew false
                // the call moves nowhere.
                if (name.Length > 0 && name[^1] != path)
                {
                    await Current.GoToAsync((ShellNavigationState)path, animate, args);
                }
                else if (forceNew)
                {
                    await Current.GoToAsync((ShellNavigationState)"..", animate);
                    await Current.GoToAsync((ShellNavigationState)path, animate, args);
                }
            }
            // Runs after every branch, including one that pushed nothing; Back clears CanBack
            // afterwards when the stack is at its root.
            SetCanBack(true);
            UpdateIsRoot();
        }
        catch (Exception ex)
        {
            ShellLogger.LogError(ex, "Navigation to page failed");
        }
    }

    /// <summary>
    /// Stops media playback, closes any open popups and pops the navigation stack to its root.
    /// </summary>
    public virtual async Task PopToRootAsync()
    {
        if (Current is null)
            return;

        try
        {
            // Stop any active media playback when returning to root.
            await _mediaPlaybackService.StopAsync();

            ClosePopups();
            // Popping is skipped when only the root page is on the stack.
            if (Current.Navigation.NavigationStack.Count > 1)
            {
                await Current.Navigation.PopToRootAsync();
            }

            UpdateIsRoot();
        }
        catch (Exception ex)
        {
            ShellLogger.LogError(ex, "PopToRootAsync failed");
        }
    }

    public async Task CheckAccountTypeGateAsync()
    {
        // The flag is set before any check, so the gate runs once per instance even when it
        // returns early for Role.None.
        if (_hasCheckedAccountType)
            return;

        _hasCheckedAccountType = true;

        if (_userSession.CurrentRole == Role.None)
            return;

        // Gate only applies when account type hasn't been chosen yet
        if (_userSession.IsAuthenticated && !_userSession.IsAccountTypeSelected)
        {
            // Unlike the gate in SelectFlyout, admins are not exempt here and the move is not
            // animated.
            await GoToPageAsync(
                "AccountTypeSelectionPage",
                NavigationPageName.AccountTypeChoice,
                false,
                new Dictionary<string, object>(),
                allowDuplicates: false);
        }
    }

    private void UpdateIsRoot()
    {
        // With no shell the lifted comparison is false, so IsRoot becomes false.
        IsRoot = Current?.Navigation.NavigationStack.Count <= 1;
    }

    private void TrackNavigation(NavigationAnalyticsAction action, NavigationPageName page)
    {
        // Analytics go out as a messenger message, so this class holds no reference to the
        // tracker.
        Deps.Messenger.Send(
            new NavigationMessage { Action = action, PageName = page }
        );
    }

    public ICommand NextTabCommand { get; }

    /// <summary>
    /// The focus commands take no parameter.
    /// </summary>
    public object? NextTabParameter => null;

    public ICommand PrevTabCommand { get; }

    public object? PrevTabParameter => null;

    public ICommand NextPageCommand { get; }

    public object? NextPageParameter => null;

    public ICommand PrevPageCommand { get; }

    public object? PrevPageParameter => null;
}
