/*
 * Drives an admin screen that edits curated Kollection lists for one platform at a time, desktop
 * or mobile. InitializeAsync reads the expected Trending game count, then ReloadPlatformAsync
 * fetches the enabled lists and the first page of all lists together; TogglePlatform flips
 * IsMobile and reloads. Every item in EnabledLists has EnabledListsChanged attached, so toggling
 * Enabled, Featured, Trending or Zendavia Plus runs a handler that renumbers sort orders or
 * enforces the rules between flags through alerts and confirmations. Edits stay local until Save
 * sends the EnabledLists snapshot, while CancelEdit re-fetches it instead. Awaited results are
 * checked against the _loadVersion and _pageRequestVersion counters, so ones arriving after a
 * platform switch, a newer page request or disposal are dropped.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Analytics;
using Zendavia.Mvvm;
using Zendavia.Models;
using Zendavia.Models.Admins;
using Zendavia.Services;
using Zendavia.Services.Admins;
using Zendavia.Services.StateManagement;
using Zendavia.ViewModels.Abstractions;

namespace Zendavia.ViewModels.Admins;

public partial class KollectionListsViewModel : NavigationEnabledViewModelBase
{
    private readonly IAdminService _adminService;
    private readonly IAdminKollectionListService _curatedListService;
    private readonly IAlertService _alertService;
    /// <summary>
    /// Number of games a list must hold exactly to become Trending; read once in InitializeAsync
    /// before the first load.
    /// </summary>
    private int TrendingKollectionGameCount;
    /// <summary>
    /// Load generation. ReloadPlatformAsync and Dispose increment it; async methods copy it before
    /// awaiting and discard their result if it changed meanwhile.
    /// </summary>
    private int _loadVersion;
    /// <summary>
    /// Page request generation, bumped by every Refresh and every reload, so only the most recently
    /// started page fetch may replace KollectionLists.
    /// </summary>
    private int _pageRequestVersion;

    /// <summary>
    /// Message templates filled with string.Format; given _kollection, _featured and _trending this
    /// one yields "A Kollection cannot be set to Featured while it is Trending".
    /// </summary>
    private string _mutuallyExclusiveAttribute = "A {0} cannot be set to {1} while it is {2}";
    private string _uniqueInCollectionAttribute = "Another {0} is already set as {1}, do you want to override it?";
    private string _attributeCountWarning = "A {0} {1} must have exactly {2} games, this {0} has {3}";
    private string _toggleAttribute = "Toggle {0}";
    private string _kollection = "Kollection";
    private string _featured = "Featured";
    private string _trending = "Trending";
    private string _zendaviaPlus = "Zendavia Plus";    
    private string _forbidden = "Forbidden";
    private string _warning = "Warning";
    private string _saveFailed = "Save failed";
    private string _saveRejected = "The server rejected these {0} changes. Your edits were kept.";

    [ObservableProperty]
    private bool editing;

    [ObservableProperty]
    private PaginationFilter paginationFilter = new()
    {
        PageSize = 12,
    };

    [ObservableProperty]
    private ObservableCollection<AdminKollectionList> enabledLists = [];

    [ObservableProperty]
    private ObservableCollection<AdminKollectionList> kollectionLists = [];

    [ObservableProperty]
    private string newListString = string.Empty;

    /// <summary>
    /// NotifyPropertyChangedFor also raises PlatformLabel's change, since that getter derives from
    /// IsMobile.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(PlatformLabel))]
    private bool isMobile;

    /// <summary>
    /// True while ReloadPlatformAsync runs; most commands and EnabledListsChanged return early
    /// while it is set.
    /// </summary>
    [ObservableProperty]
    private bool isSwitchingPlatform;

    [ObservableProperty]
    private string? loadError;

    public KollectionListsViewModel(
        ViewModelDeps deps,
        IAdminService adminService,
        IAdminKollectionListService curatedListService,
        IAlertService alertService,
        IShellManagementService shellManagementService
    )
        : base(deps, shellManagementService)
    {
        _adminService = adminService;
        _alertService = alertService;
        _curatedListService = curatedListService;
    }

    public override async Task InitializeAsync()
    {
        // Fetched before the reload so TrendingToggleHandler compares against the server value
        // rather than the int default of 0.
        TrendingKollectionGameCount = await _curatedListService.GetTrendingKollectionExpectedGameCount();
        await ReloadPlatformAsync();
    }

    public string PlatformLabel => IsMobile ? "Mobile" : "Desktop";

    /// <summary>
    /// Must run before EnabledLists is replaced or cleared, otherwise the old items keep calling
    /// EnabledListsChanged on this instance.
    /// </summary>
    private void DetachEnabledListeners()
    {
        foreach (AdminKollectionList list in EnabledLists)
        {
            list.PropertyChanged -= EnabledListsChanged;
        }
    }

    /// <summary>
    /// Installs a fresh server copy: detaches the old items, wraps the new ones and subscribes to
    /// each, then clears Editing because no local change remains.
    /// </summary>
    private void ReplaceEnabledLists(IEnumerable<AdminKollectionList> lists)
    {
        DetachEnabledListeners();
        EnabledLists = new ObservableCollection<AdminKollectionList>(lists);
        foreach (AdminKollectionList list in EnabledLists)
        {
            list.PropertyChanged += EnabledListsChanged;
        }

        Editing = false;
    }

    private async Task ReloadPlatformAsync()
    {
        // Claiming a new version makes any earlier reload, RefreshEnabled, Save, CreateList or
        // Refresh still awaiting see a mismatch and drop its result; bumping _pageRequestVersion
        // also voids an in-flight page fetch.
        int version = ++_loadVersion;
        // IsMobile is read once so both requests target the same platform even if it changes
        // during the await.
        bool platform = IsMobile;
        _pageRequestVersion++;

        IsSwitchingPlatform = true;
        LoadError = null;

        // State is cleared before the requests so the old platform's lists are not shown under the
        // new label.
        DetachEnabledListeners();
        EnabledLists = [];
        KollectionLists = [];
        Editing = false;
        NewListString = string.Empty;
        // A new filter object resets paging to the first page; Refresh uses its reference identity
        // to notice this replacement.
        PaginationFilter = new PaginationFilter
        {
            PageSize = 12,
        };
        PaginationFilter requestedFilter = PaginationFilter;

        try
        {
            // Both requests start before either is awaited, so they run concurrently; WhenAll
            // rethrows a failure from either, which lands in the catch.
            Task<List<AdminKollectionList>> enabledTask = _curatedListService.GetEnabledKollectionGames(platform);
            Task<List<AdminKollectionList>> pageTask = _curatedListService.GetKollectionLists(
                requestedFilter,
                platform
            );
            await Task.WhenAll(enabledTask, pageTask);

            // A newer reload has started or the view model was disposed, so these results belong
            // to a stale request.
            if (version != _loadVersion)
            {
                return;
            }

            // Awaiting an already finished task just returns its result.
            List<AdminKollectionList> enabled = await enabledTask;
            ReplaceEnabledLists(enabled);

            List<AdminKollectionList> page = await pageTask;
            KollectionLists = new ObservableCollection<AdminKollectionList>(page);
        }
        catch (Exception)
        {
            // Only the current reload may report an error or clear IsSwitchingPlatform; a stale
            // one leaves both to the newer reload.
            if (version == _loadVersion)
            {
                LoadError = "Unable to load Kollection Lists for this platform.";
            }
        }
        finally
        {
            if (version == _loadVersion)
            {
                IsSwitchingPlatform = false;
            }
        }
    }

    [RelayCommand]
    private async Task TogglePlatform()
    {
        // Ignored while a reload is running so repeated taps cannot flip IsMobile mid-load.
        if (IsSwitchingPlatform)
        {
            return;
        }

        IsMobile = !IsMobile;
        await ReloadPlatformAsync();
    }

    public async Task RefreshEnabled()
    {
        if (IsSwitchingPlatform)
        {
            return;
        }

        // Version and platform are both checked after the fetch; a reload changes the first, a
        // toggle the second.
        int version = _loadVersion;
        bool platform = IsMobile;
        List<AdminKollectionList> lists = await _curatedListService.GetEnabledKollectionGames(platform);
        if (version == _loadVersion && platform == IsMobile)
        {
            ReplaceEnabledLists(lists);
        }
    }

    private void EnabledListsChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        // Besides the switching guard, a sender no longer in EnabledLists is ignored even if it is
        // still subscribed.
        if (
            IsSwitchingPlatform
            || sender is not AdminKollectionList list
            || !EnabledLists.Contains(list)
        )
        {
            return;
        }

        // Any property change raised by an enabled list marks the screen as edited. The handlers
        // set flags back to false, which re-enters here; with the flag now false each flag handler
        // does nothing.
        Editing = true;
        switch (e.PropertyName)
        {
            case nameof(AdminKollectionList.Enabled):
                EnabledToggleHandler(list);
                break;
            case nameof(AdminKollectionList.Featured):
                FeaturedToggleHandler(list);
                break;
            case nameof(AdminKollectionList.Trending):
                TrendingToggleHandler(list);
                break;
            case nameof(AdminKollectionList.ZendaviaPlus):
                ZendaviaPlusToggleHandler(list);
                break;
        }
    }

    private void EnabledToggleHandler(AdminKollectionList list)
    {
        // Enabling appends at the end: with other enabled orders 1, 2, 3 the list gets 4; with
        // none it gets 1.
        if (list.Enabled)
        {
            long sortOrder =
                EnabledLists
                    .Where(l => l.Enabled && l != list)
                    .Max(l => (int?)l.SortOrder) ?? 0;
            list.SortOrder = sortOrder + 1;
        }
        else
        {
            // Disabling closes the gap: removing order 2 from 1..4 moves 3 to 2 and 4 to 3, and
            // the list drops to 0, the value disabled lists hold.
            foreach (
                AdminKollectionList enababledList in EnabledLists
                    .Where(l => l.Enabled && l.SortOrder > list.SortOrder)
                    .OrderBy(l => l.SortOrder)
            )
            {
                enababledList.SortOrder -= 1;
            }

            list.SortOrder = 0;
        }

        // A new sorted collection is assigned so the EnabledLists change is raised; the items are
        // the same objects, so their subscriptions stay attached.
        EnabledLists = new ObservableCollection<AdminKollectionList>(
            EnabledLists.OrderBy(x => x.SortOrder)
        );
    }

    private void FeaturedToggleHandler(AdminKollectionList list)
    {
        // Featured may not coexist with Trending or Zendavia Plus; the new flag is reverted right
        // after the alert.
        if (list.Featured)
        {
            if (list.Trending)
            {
                _alertService.ShowAlert(
                    _forbidden,
                    string.Format(
                        _mutuallyExclusiveAttribute,
                        _kollection,
                        _featured,
                        _trending
                    )
                );
                list.Featured = false;
                return;
            }

            if (list.ZendaviaPlus)
            {
                _alertService.ShowAlert(
                    _forbidden,
                    string.Format(
                        _mutuallyExclusiveAttribute,
                        _kollection,
                        _featured,
                        _zendaviaPlus
                    )
                );
                list.Featured = false;
                return;
            }

            // Each other list already featured triggers its own confirmation. Accepting clears the
            // other list; declining reverts this one and sets the other back to true.
            foreach (AdminKollectionList kollectionList in EnabledLists)
            {
                if (kollectionList.Id != list.Id && kollectionList.Featured)
                {
                    _alertService.ShowConfirmation(
                        string.Format(_toggleAttribute, _featured),
                        string.Format(_uniqueInCollectionAttribute, _kollection, _featured),
                        result =>
                        {
                            if (result)
                            {
                                kollectionList.Featured = false;
                            }
                            else
                            {
                                list.Featured = false;
                                kollectionList.Featured = true;
                            }
                        }
                    );
                }
            }
        }
    }

    /// <summary>
    /// Same structure as FeaturedToggleHandler applied to Zendavia Plus: it cannot be combined with
    /// Featured or Trending, and a confirmation is shown per other list already carrying it.
    /// </summary>
    private void ZendaviaPlusToggleHandler(AdminKollectionList list)
    {
        if (list.ZendaviaPlus)
        {
            if (list.Featured)
            {
                _alertService.ShowAlert(
                    _forbidden,
                    string.Format(
                        _mutuallyExclusiveAttribute,
                        _kollection,
                        _zendaviaPlus,
                        _featured
                    )
                );
                list.ZendaviaPlus = false;
                return;
            }

            if (list.Trending)
            {
                _alertService.ShowAlert(
                    _forbidden,
                    string.Format(
                        _mutuallyExclusiveAttribute,
                        _kollection,
                        _zendaviaPlus,
                        _trending
                    )
                );
                list.ZendaviaPlus = false;
                return;
            }

            foreach (AdminKollectionList kollectionList in EnabledLists)
            {
                if (kollectionList.Id != list.Id && kollectionList.ZendaviaPlus)
                {
                    _alertService.ShowConfirmation(
                        string.Format(_toggleAttribute, _zendaviaPlus),
                        string.Format(_uniqueInCollectionAttribute, _kollection, _zendaviaPlus),
                        result =>
                        {
                            if (result)
                            {
                                kollectionList.ZendaviaPlus = false;
                            }
                            else
                            {
                                list.ZendaviaPlus = false;
                                kollectionList.ZendaviaPlus = true;
                            }
                        }
                    );
                }
            }
        }
    }

    /// <summary>
    /// Mirrors the other flag handlers, with an extra check that the list's GameCount equals
    /// TrendingKollectionGameCount before the confirmations.
    /// </summary>
    private void TrendingToggleHandler(AdminKollectionList list)
    {
        if (list.Trending)
        {
            if (list.Featured)
            {
                _alertService.ShowAlert(
                    _forbidden,
                    string.Format(
                        _mutuallyExclusiveAttribute,
                        _kollection,
                        _trending,
                        _featured
                    )
                );
                list.Trending = false;
                return;
            }

            if (list.ZendaviaPlus)
            {
                _alertService.ShowAlert(
                    _forbidden,
                    string.Format(
                        _mutuallyExclusiveAttribute,
                        _kollection,
                        _trending,
                        _zendaviaPlus
                    )
                );
                list.Trending = false;
                return;
            }

            // The count is checked against TrendingKollectionGameCount, the same value the
            // message shows.
            if (list.GameCount != TrendingKollectionGameCount)
            {
                // With an expected count of 10 and a list of 8 games the warning reads "A
                // Kollection Trending must have exactly 10 games, this Kollection has 8" and
                // Trending is reverted.
                _alertService.ShowAlert(
                    _warning,
                    string.Format(_attributeCountWarning, _kollection, _trending, TrendingKollectionGameCount, list.GameCount)
                );
                list.Trending = false;
                return;
            }

            foreach (AdminKollectionList kollectionList in EnabledLists)
            {
                if (kollectionList.Id != list.Id && kollectionList.Trending)
                {
                    _alertService.ShowConfirmation(
                        string.Format(_toggleAttribute, _trending),
                        string.Format(_uniqueInCollectionAttribute, _kollection, _trending),
                        result =>
                        {
                            if (result)
                            {
                                kollectionList.Trending = false;
                            }
                            else
                            {
                                list.Trending = false;
                                kollectionList.Trending = true;
                            }
                        }
                    );
                }
            }
        }
    }

    [RelayCommand]
    public void SortOrderUp(AdminKollectionList list)
    {
        // Sort order 0 marks a list outside the ordering, so only enabled, numbered lists move.
        if (list.SortOrder == 0 || !list.Enabled)
            return;

        // Raises the number by swapping with the list one above: orders 2 and 3 become 3 and 2. At
        // the highest order no neighbor exists and nothing changes.
        var prev = EnabledLists.FirstOrDefault(x => x.SortOrder == list.SortOrder + 1);
        if (list == null || prev == null || prev.SortOrder == 0)
            return;

        list.SortOrder += 1;
        prev.SortOrder -= 1;

        EnabledLists = new ObservableCollection<AdminKollectionList>(
            EnabledLists.OrderBy(x => x.SortOrder)
        );
    }

    [RelayCommand]
    public void SortOrderDown(AdminKollectionList list)
    {
        if (list.SortOrder == 0 || !list.Enabled)
            return;

        // Lowers the number by swapping with the list one below. At order 1 the only candidate
        // would have order 0, which the next check rejects, so 1 is the floor.
        var next = EnabledLists.FirstOrDefault(x => x.SortOrder == list.SortOrder - 1);
        if (list == null || next == null || next.SortOrder == 0)
            return;

        list.SortOrder -= 1;
        next.SortOrder += 1;

        EnabledLists = new ObservableCollection<AdminKollectionList>(
            EnabledLists.OrderBy(x => x.SortOrder)
        );
    }

    [RelayCommand]
    public async Task CreateList()
    {
        if (IsSwitchingPlatform || string.IsNullOrWhiteSpace(NewListString))
        {
            return;
        }

        int version = _loadVersion;
        bool platform = IsMobile;
        // New lists start disabled with order 0; they join the ordering only once enabled.
        AdminKollectionList list =
            new()
            {
                Name = NewListString.Trim(),
                Enabled = false,
                SortOrder = 0,
            };

        list = await _curatedListService.CreateList(list, platform);
        // An Id of 0 is treated as a failed create, so the typed name stays; a reload or platform
        // switch during the await also stops here.
        if (version != _loadVersion || platform != IsMobile || list.Id == 0)
        {
            return;
        }

        NewListString = string.Empty;
        // Reloads the current page so the new list appears in KollectionLists.
        await Refresh();
    }

    [RelayCommand]
    public void EditList(AdminKollectionList list)
    {
        // A list already being edited, matched by Id, is not added twice.
        if (EnabledLists.Any(l => l.Id == list.Id))
        {
            return;
        }

        // Added at the top with order 0 and subscribed so its flag toggles go through the
        // handlers; Editing is set because the collection now differs from the server.
        list.SortOrder = 0;
        EnabledLists.Insert(0, list);
        list.PropertyChanged += EnabledListsChanged;
        Editing = true;
    }

    [RelayCommand]
    public async Task DeleteList(AdminKollectionList list)
    {
        // Enabled lists, and any deletion while edits are pending, are refused; the local entry is
        // removed only after the service reports success.
        if (list.Enabled || Editing)
        {
            return;
        }

        if (await _curatedListService.DeleteList(list))
        {
            KollectionLists.Remove(list);
        }
    }

    [RelayCommand]
    public async Task CancelEdit()
    {
        // Re-fetching the enabled lists discards local flag and order changes, and
        // ReplaceEnabledLists resets Editing.
        await RefreshEnabled();
    }

    [RelayCommand]
    public async Task Save()
    {
        if (IsSwitchingPlatform)
        {
            return;
        }

        int version = _loadVersion;
        // A snapshot is sent so changes made while the request is pending do not alter what is
        // saved.
        List<AdminKollectionList> lists = EnabledLists.ToList();
        if (!await _curatedListService.UpdateKollectionLists(lists))
        {
            // On rejection local edits and Editing are left as they are; the alert is skipped if a
            // reload started meanwhile.
            if (version == _loadVersion)
            {
                _alertService.ShowAlert(_saveFailed, string.Format(_saveRejected, _kollection));
            }

            return;
        }

        if (version != _loadVersion)
        {
            return;
        }

        // After a successful save both collections are re-read so flags and orders reflect what
        // the server stored.
        await RefreshEnabled();
        await Refresh();
    }

    [RelayCommand]
    private async Task Refresh()
    {
        if (IsSwitchingPlatform)
        {
            return;
        }

        int version = _loadVersion;
        // Each call claims a new page version, so an older Refresh finishing later cannot
        // overwrite a newer one.
        int pageVersion = ++_pageRequestVersion;
        bool platform = IsMobile;
        PaginationFilter currentFilter = PaginationFilter;
        List<AdminKollectionList> lists = await _curatedListService.GetKollectionLists(
            currentFilter,
            platform
        );
        // ReferenceEquals detects a replaced filter, as ReloadPlatformAsync assigns a new
        // PaginationFilter, so a result for the old paging is dropped even when the counters
        // match.
        if (
            version == _loadVersion
            && pageVersion == _pageRequestVersion
            && platform == IsMobile
            && ReferenceEquals(currentFilter, PaginationFilter)
        )
        {
            KollectionLists = new ObservableCollection<AdminKollectionList>(lists);
        }
    }

    [RelayCommand]
    private async Task EditGames(AdminKollectionList list)
    {
        if (IsSwitchingPlatform)
        {
            return;
        }

        // Opens the games page for this list, passing it and the current platform as navigation
        // parameters.
        await GoToPageAsync(
            "KollectionGamesPage",
            NavigationPageName.Untracked,
            true,
            new Dictionary<string, object>
            {
                ["ActiveList"] = list,
                ["IsMobile"] = IsMobile,
            },
            false,
            false
        );
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            // Bumping the version makes pending reloads, refreshes, creates and saves skip their
            // updates; detaching removes this instance's handler from the list objects.
            _loadVersion++;
            DetachEnabledListeners();
        }

        base.Dispose(disposing);
    }
}
