/*
 * Backs a game-library filter panel: it holds selectable dropdown items for platforms, genres,
 * view flags and account subscriptions, and turns the current selection into either a saved-filter
 * DTO or a game query. Callers pass in the item lists and, optionally, the collections for saved
 * and suggested filters, which this class clears and refills from the library service. Every
 * selection change, and each search edit after a 300 ms pause, ends in Changed(), which raises
 * FilterChanged so the owner can call ToQuery() and reload results. Subscription items work
 * differently: toggling one asks for confirmation, updates the account subscription, refreshes the
 * library store and sends a reload message. Static helpers build the standard item sets, where
 * keys only have meaning together with the item's Type.
 */
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using CommunityToolkit.Maui.Core;
using CommunityToolkit.Maui.Core.Extensions;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Zendavia.Controls.Popups;
using Zendavia.Filtering;
using Zendavia.InternalMessages.ViewModelMessages;
using Zendavia.Models;
using Zendavia.Models.Stubs;
using Zendavia.Mvvm;
using Microsoft.Extensions.DependencyInjection;
using Zendavia.Shared.Constants;
using Zendavia.Shared.Dtos.v1;
using Zendavia.Shared.Dtos.v1.Accounts;
using Zendavia.Shared.Enums;
using Zendavia.Resources.Strings;
using Zendavia.Services;
using Zendavia.Services.Abstractions;
using Zendavia.Services.Accounts;
using Zendavia.Services.Popups;
using Zendavia.Stores;

namespace Zendavia.ViewModels;

[SuppressMessage("Usage", "CA2211:Non-constant fields should not be visible")]
public partial class GameFilterViewModel : ZendaviaViewModel
{
    private readonly IAlertService _alertService;
    private readonly ILibraryStore _libraryStore;
    private readonly ILibraryService _libraryService;
    private readonly IGameSubscriptionServiceService _gameSubscriptionService;
    private readonly IGamingGenreService _gamingGenreService;
    private readonly IZendaviaPopupPresenter _popupPresenter;
    /// <summary>
    /// User-adjustable items supplied by the caller; the only list that IsDefault, ClearFilter and
    /// Load look at.
    /// </summary>
    private readonly List<KeyedDropdownItem> _filters;
    /// <summary>
    /// Filled asynchronously by LoadSubscriptions with one item per account subscription service;
    /// Selected mirrors whether that subscription is active.
    /// </summary>
    private readonly List<KeyedDropdownItem> _subscriptionFilters = [];
    /// <summary>
    /// Items that always take part in ToDto and ToQuery through AllFilters but are never shown in
    /// AdjustableFilters and are not reset by ClearFilter.
    /// </summary>
    private readonly List<KeyedDropdownItem> _implicitFilters;
    /// <summary>
    /// May be the caller's own collection; LoadFilters clears and refills it in place, so the
    /// caller's bound view updates too.
    /// </summary>
    private readonly ObservableCollection<SavedFilterBinding> _savedFilters;
    private readonly ObservableCollection<SavedFilterBinding> _suggestedFilters;

    /// <summary>
    /// Set by Load from a chosen saved filter; ToDto does not copy it, and overwriting an existing
    /// filter uses SavedFilterId instead.
    /// </summary>
    [ObservableProperty] private long id;
    [ObservableProperty] private string name = string.Empty;
    [ObservableProperty] private DateTime createdDate;
    [ObservableProperty] private DateTime updatedDate;
    [ObservableProperty] private bool isSavingFilter;
    [ObservableProperty] private bool isRefreshingLibrary;
    /// <summary>
    /// Which item Type the panel is currently showing; changing it re-raises AdjustableFilters so
    /// the visible list switches.
    /// </summary>
    [ObservableProperty] [NotifyPropertyChangedFor(nameof(AdjustableFilters))] private string filterCategoryType;
    /// <summary>
    /// Passed as FilterType in every DTO and query and to both saved-filter loads; the literal
    /// "Library" also enables subscription items.
    /// </summary>
    private string _filterType = string.Empty;
    [ObservableProperty] [NotifyPropertyChangedFor(nameof(IsSearchingByString))] private string searchString = string.Empty;
    /// <summary>
    /// Replaced on every search edit so that only the newest pending search survives the debounce
    /// delay.
    /// </summary>
    private CancellationTokenSource? _searchDebounceCts;
    private const string AddSubscriptionTemplate = "Would you like to add {0} games to your library? (Your library will reload)";
    private const string RemoveSubscriptionTemplate = "Would you like to remove {0} games from your library? (Your library will reload)";

    public GameFilterViewModel(
        ViewModelDeps deps,
        IAlertService alertService,
        [FromKeyedServices(LibraryType.General)] ILibraryStore libraryStore,
        [FromKeyedServices(LibraryType.General)] ILibraryService libraryService,
        IGameSubscriptionServiceService gameSubscriptionService,
        IGamingGenreService gamingGenreService,
        IZendaviaPopupPresenter popupPresenter,
        string? filterType = null,
        List<KeyedDropdownItem>? filters = null,
        List<KeyedDropdownItem>? implicitFilters = null,
        ObservableCollection<SavedFilterBinding>? savedFilters = null,
        ObservableCollection<SavedFilterBinding>? suggestedFilters = null) : base(deps)
    {
        _alertService = alertService;
        _libraryStore = libraryStore;
        _libraryService = libraryService;
        _gameSubscriptionService = gameSubscriptionService;
        _gamingGenreService = gamingGenreService;
        _popupPresenter = popupPresenter;
        _filterType = filterType ?? string.Empty;
        _filters = filters ?? [];
        _implicitFilters = implicitFilters ?? [];
        _savedFilters = savedFilters ?? [];
        _suggestedFilters = suggestedFilters ?? [];

        // Category tabs are the distinct item Types in first-seen order; the subscription category
        // is appended later if any subscriptions load.
        FilterTypeOptions = _filters.Select(a => a.Type).Distinct().ToObservableCollection();
        FilterCategoryType = FilterTypeOptions.Count > 0 ? FilterTypeOptions.First() : string.Empty;

        // Tests the raw parameter, so a null filterType never loads subscriptions; the task is
        // started without being awaited, so items arrive after construction.
        if (filterType == "Library")
        {
            LoadSubscriptions();
        }
        // Also started without awaiting; saved and suggested lists fill in once both service calls
        // return.
        if (savedFilters != null || suggestedFilters != null)
        {
            LoadFilters();
        }
    }
    
    /// <summary>
    /// True when no item in _filters is selected; search text, implicit items and subscription
    /// items do not affect it.
    /// </summary>
    public bool IsDefault => !_filters.Any(item => item.Selected);

    /// <summary>
    /// Builds a new collection on each read, combining regular and subscription items and keeping
    /// only the current category's Type.
    /// </summary>
    public ObservableCollection<KeyedDropdownItem> AdjustableFilters =>
        new(_filters.Concat(_subscriptionFilters).Where(item => item.Type == FilterCategoryType));

    /// <summary>
    /// Order matters for the FirstOrDefault lookups in ToDto and ToQuery: an item in _filters is
    /// found before an implicit or subscription item with the same key and Type.
    /// </summary>
    public List<KeyedDropdownItem> AllFilters => [.._filters, .._implicitFilters, .._subscriptionFilters];

    public ObservableCollection<string> FilterTypeOptions { get; set; }
    public event Action? FilterChanged;
    
    public bool IsSearchingByString => !string.IsNullOrWhiteSpace(SearchString);

    /// <summary>
    /// Debounce: each edit cancels the previous pending task, so typing "ab" quickly raises one
    /// Changed for "ab" rather than one per letter.
    /// </summary>
    partial void OnSearchStringChanged(string value)
    {
        _searchDebounceCts?.Cancel();
        _searchDebounceCts = new CancellationTokenSource();
        CancellationToken token = _searchDebounceCts.Token;

        // Changed runs on a thread-pool thread here, so FilterChanged handlers are invoked off the
        // UI thread for search edits.
        Task.Run(async () =>
        {
            try
            {
                await Task.Delay(300, token);
                // Rechecked after the delay because a newer edit may cancel the token after the
                // delay has already completed.
                if (!token.IsCancellationRequested)
                {
                    Changed();
                }
            }
            catch (TaskCanceledException)
            {
            }
        }, token);
    }

    #region Commands

    /// <summary>
    /// Subscription items go through a confirmation and a server update; all other items flip
    /// locally and notify at once.
    /// </summary>
    [RelayCommand]
    async Task ToggleDropdownItem(KeyedDropdownItem item)
    {
        if (item.Type == "Common.Popup.Subscription")
        {
            await HandleSubscriptionToggle(item);
        }
        else
        {
            item.Selected = !item.Selected;
            Changed();
        }
    }
    
    /// <summary>
    /// Returns early with no tab added when the account has no subscription services, so the
    /// subscription category only appears when it has items.
    /// </summary>
    private async Task LoadSubscriptions()
    {
        List<GameSubscriptionServiceDisplay> response = await _gameSubscriptionService.GetAccountSubscriptionServices();

        if (response.Count == 0)
        {
            return;
        }

        FilterTypeOptions.Add("Common.Popup.Subscription");

        foreach (GameSubscriptionServiceDisplay item in response)
        {
            _subscriptionFilters.Add(new KeyedDropdownItem
            {
                Key = item.Id,
                Type = "Common.Popup.Subscription",
                Text = item.DisplayName,
                IsExpectedToFocus = true,
                Selected = item.Active
            });
        }
    }

    /// <summary>
    /// The IsRefreshingLibrary guard ignores repeated taps while one subscription change is still
    /// running.
    /// </summary>
    private async Task HandleSubscriptionToggle(KeyedDropdownItem item)
    {
        if (IsRefreshingLibrary) return;

        // A selected item means an active subscription, so the prompt offers removal; an
        // unselected one offers adding.
        string messageTemplate = item.Selected ? RemoveSubscriptionTemplate : AddSubscriptionTemplate;
        string message = string.Format(messageTemplate, item.Text);

        bool confirmed = await _alertService.ShowConfirmationAsync(Strings.Common_Actions_Alert, message, null, null);

        if (!confirmed) return;
        
        // If a service call or the refresh throws, the finally block still clears the flag, the
        // item keeps its old state and no reload message is sent.
        IsRefreshingLibrary = true;
        try
        {
        
            if (item.Selected)
            {
                await _gameSubscriptionService.DeactivateSubscription(item.Key);
            }
            else
            {
                await _gameSubscriptionService.UpsertSubscription(item.Key);
            }

            await _libraryStore.RefreshLibrary();

            // The item flips only after both the server change and the library refresh succeed, so
            // the checkbox tracks the confirmed state.
            item.Selected = !item.Selected;
        }
        finally
        {
            IsRefreshingLibrary = false;
        }
        // Sent after the flag is cleared so other view models reload the general library with the
        // new subscription set.
        Deps.Messenger.Send(new LibraryToBeReloadedMessage(LibraryType.General));
    }
    
    [RelayCommand]
    private void SetFilterCategoryType(string filterCategoryType)
    {
        FilterCategoryType = filterCategoryType;
    }
    
    /// <summary>
    /// Clears both lists before awaiting the service, so they stay empty while the requests are in
    /// flight.
    /// </summary>
    private async Task LoadFilters()
    {
        _savedFilters.Clear();
        _suggestedFilters.Clear();

        // Saved filters get a delete command; suggested filters below pass null, so they can be
        // applied but not deleted.
        foreach (SavedFilterBinding vm in (await _libraryService.GetAccountGameFiltersAsync(_filterType)).
                     Select(filter => new SavedFilterBinding(filter, FilterClickedCommand, DeleteFilterCommand)))
        {
            _savedFilters.Add(vm);
        }

        foreach (SavedFilterBinding vm in (await _libraryService.GetSuggestedLibraryFilter(_filterType)).
                     Select(filter => new SavedFilterBinding(filter, FilterClickedCommand, null)))
        {
            _suggestedFilters.Add(vm);
        }
    }

    [RelayCommand]
    async Task RefreshFilters()
    {
        await LoadFilters();
    }

    [RelayCommand]
    async Task SaveFilter()
    {
        // An empty name saves nothing; names match existing saved filters case-insensitively, so
        // "Racing" overwrites "racing".
        if (string.IsNullOrEmpty(Name)) return;
        
        SavedFilterBinding? existingFilter = _savedFilters.FirstOrDefault(f => f.Filter.Name.Equals(Name, StringComparison.OrdinalIgnoreCase));

        if (existingFilter != null)
        {
            string title = Strings.Common_Popup_OverridePlaylist;
            string messageTemplate = Strings.Common_Popup_AreSureOverwritePlaylistFmt;
            string filterName = existingFilter.Filter.Name;
            string message = string.Format(messageTemplate, filterName);

            var popup = new ActionConfirmationPopup(title, message);
            IPopupResult<bool> confirmResult = await _popupPresenter.ShowSingleAsync<bool>(popup, PopupHost.Active);

            if (!confirmResult.Result)
            {
                return;
            }
            
            // Overwriting sends the existing SavedFilterId so the service updates that filter
            // instead of creating a new one.
            AccountGameFilterDto value = ToDto();
            value.SavedFilterId = existingFilter.Filter.SavedFilterId;
            AccountGameFilterDto? response = await _libraryService.SaveLibraryFilterAsync(value);
            // A null response means the save failed; the method returns with the list and the
            // saving panel unchanged.
            if (response == null)
            {
                return;
            }

            // Removing and reinserting at the same index keeps the entry's position and makes the
            // observable collection report the change to bound views.
            int index = _savedFilters.IndexOf(existingFilter);
            _savedFilters.RemoveAt(index);
            existingFilter.Filter = response;
            _savedFilters.Insert(index, existingFilter);
        }
        else
        {
            AccountGameFilterDto? response = await _libraryService.SaveLibraryFilterAsync(ToDto());
            if (response == null)
            {
                return;
            }
            
            // New filters go to the top of the list; the name box is cleared only on this path,
            // not after an overwrite.
            _savedFilters.Insert(0, new SavedFilterBinding(response, FilterClickedCommand, DeleteFilterCommand));
            Name = string.Empty;
        }
        
        // Reached only after a successful save; cancelled or failed saves leave the saving panel
        // open.
        IsSavingFilter = false;
    }

    [RelayCommand]
    void ClearFilter()
    {
        // Only _filters is reset; implicit and subscription items and the search text keep their
        // state.
        foreach (KeyedDropdownItem item in _filters)
        {
            item.Selected = false;
        }

        Name = string.Empty;

        Changed();
    }
    [RelayCommand]
    void ToggleIsSavingFilter()
    {
        IsSavingFilter = !IsSavingFilter;
    }

    [RelayCommand]
    void FilterClicked(AccountGameFilterDto filter)
    {
        Load(filter);
    }

    [RelayCommand]
    async Task DeleteFilter(AccountGameFilterDto filter)
    {
        string title = Strings.Common_Actions_DeletePlaylist;
        string messageTemplate = Strings.Common_Popup_AreYouSureDeleteFmt;
        // The name is wrapped in typographic quotes before it is placed into the localized
        // message.
        string filterName = "“" + filter.Name + "”";
        string message = string.Format(messageTemplate, filterName);

        var popup = new ActionConfirmationPopup(title, message);
        IPopupResult<bool> confirmResult = await _popupPresenter.ShowSingleAsync<bool>(popup, PopupHost.Active);

        if (!confirmResult.Result)
        {
            return;
        }
        
        bool response = await _libraryService.DeleteLibraryFilterAsync(filter);

        // The list entry is removed only when the service reports success; a false result leaves
        // it shown.
        if (response)
        {
            SavedFilterBinding? vm = _savedFilters.FirstOrDefault(vm => filter == vm.Filter);
            if (vm != null)
            {
                _savedFilters.Remove(vm);
            }
        }
    }

    #endregion

    /// <summary>
    /// Applies a saved filter to the items: genres by key membership, platforms by flag test and
    /// the four view flags by fixed key, then raises one Changed.
    /// </summary>
    public void Load(AccountGameFilterDto filter)
    {
        Id = filter.Id;
        Name = filter.Name;
        IsSavingFilter = false;

        foreach (KeyedDropdownItem genreItem in _filters.Where(item => item.Type == "Common.Popup.Genre"))
        {
            genreItem.Selected = filter.Genres.Contains(genreItem.Key);
        }

        foreach (KeyedDropdownItem platformItem in _filters.Where(item => item.Type == "Common.Popup.Platform"))
        {
            // Each platform key is turned into its enum flag and tested against the saved bitmask,
            // so an item is selected exactly when its flag is set.
            platformItem.Selected = filter.SourceFilter.HasFlag(ProductSourceTypes.IdToPlatformEnum(platformItem.Key));
        }
        
        // View keys 1 to 4 overlap platform keys 1 to 4, so every lookup matches on both Key and
        // Type; a missing view item is skipped.
        KeyedDropdownItem? installedFeature = _filters.FirstOrDefault(f => f.Key == 1 && f.Type == "Common.Popup.View");
        if (installedFeature != null)
        {
            installedFeature.Selected = filter.Installed;
        }

        KeyedDropdownItem? streamableFeature = _filters.FirstOrDefault(f => f.Key == 2 && f.Type == "Common.Popup.View");
        if (streamableFeature != null)
        {
            streamableFeature.Selected = filter.Streamable;
        }

        KeyedDropdownItem? hiddenFeature = _filters.FirstOrDefault(f => f.Key == 3 && f.Type == "Common.Popup.View");
        if (hiddenFeature != null)
        {
            hiddenFeature.Selected = filter.Hidden;
        }

        KeyedDropdownItem? favoriteFeature = _filters.FirstOrDefault(f => f.Key == 4 && f.Type == "Common.Popup.View");
        if (favoriteFeature != null)
        {
            favoriteFeature.Selected = filter.Favorite;
        }

        Changed();
    }
    
    /// <summary>
    /// Raising IsDefault here keeps the reset state in step with every path that changes a
    /// selection.
    /// </summary>
    private void Changed()
    {
        OnPropertyChanged(nameof(IsDefault));
        FilterChanged?.Invoke();
    }

    /// <summary>
    /// Builds the saved-filter form of the current state from AllFilters, so implicit and
    /// subscription items are included; FeaturedFilter is always None.
    /// </summary>
    public AccountGameFilterDto ToDto()
    {
        return new AccountGameFilterDto
        {
            Name = Name,
            FilterType = _filterType,
            SourceFilter = AllFilters
                .Where(item => item.Selected && item.Type == "Common.Popup.Platform")
                .Aggregate(GamePlatformType.None, (acc, item) =>
                {
                    // Folds each selected platform key into one bitmask, e.g. keys 2 and 5 give
                    // Steam | Xbox; keys with no branch, such as 7, add nothing.
                    if (item.Key == 1)
                        acc |= GamePlatformType.Zendavia;
                    else if (item.Key == 2)
                        acc |= GamePlatformType.Steam;
                    else if (item.Key == 3)
                        acc |= GamePlatformType.Epic;
                    else if (item.Key == 5)
                        acc |= GamePlatformType.Xbox;
                    else if (item.Key == 4)
                        acc |= GamePlatformType.GeForceNOW;
                    else if (item.Key == 8)
                        acc |= GamePlatformType.XboxCloud;
                    else if (item.Key == 6)
                        acc |= GamePlatformType.BattleNet;
                    return acc;
                }),
            FeaturedFilter = StoreTypeFilter.None,
            Genres = AllFilters.Where(item => item.Selected && item.Type == "Common.Popup.Genre").Select(item => item.Key).ToArray(),
            Installed = AllFilters.FirstOrDefault(item => item.Key == 1 && item.Type == "Common.Popup.View")?.Selected ?? false,
            Streamable = AllFilters.FirstOrDefault(item => item.Key == 2 && item.Type == "Common.Popup.View")?.Selected ?? false,
            Hidden = AllFilters.FirstOrDefault(item => item.Key == 3 && item.Type == "Common.Popup.View")?.Selected ?? false,
            Favorite = AllFilters.FirstOrDefault(item => item.Key == 4 && item.Type == "Common.Popup.View")?.Selected ?? false
        };
    }
    
    /// <summary>
    /// Unlike ToDto, the query carries the search text and leaves out Installed and Streamable.
    /// </summary>
    public GameQuery ToQuery()
    {
        long[] selectedGenres = AllFilters
            .Where(item => item.Selected && item.Type == "Common.Popup.Genre")
            .Select(item => item.Key)
            .ToArray();

        GamePlatformType sourceTypes = AllFilters
            .Where(item => item.Selected && item.Type == "Common.Popup.Platform")
            .Aggregate(GamePlatformType.None, (acc, item) =>
            {
                // Same key-to-flag mapping as ToDto; no selected platforms leaves the result at
                // None.
                if (item.Key == 1)
                    acc |= GamePlatformType.Zendavia;
                else if (item.Key == 2)
                    acc |= GamePlatformType.Steam;
                else if (item.Key == 3)
                    acc |= GamePlatformType.Epic;
                else if (item.Key == 5)
                    acc |= GamePlatformType.Xbox;
                else if (item.Key == 4)
                    acc |= GamePlatformType.GeForceNOW;
                else if (item.Key == 8)
                    acc |= GamePlatformType.XboxCloud;
                else if (item.Key == 6)
                    acc |= GamePlatformType.BattleNet;
                return acc;
            });

        // Empty platform and genre selections become null rather than empty values, e.g. no genres
        // selected gives Genres = null.
        return new GameQuery
        {
            Search = SearchString,
            FilterType = _filterType,
            SourceFilter = sourceTypes == GamePlatformType.None ? null : sourceTypes,
            Genres = selectedGenres.Length == 0 ? null : selectedGenres,
            Hidden = AllFilters.FirstOrDefault(item => item.Key == 3 && item.Type == "Common.Popup.View")?.Selected ?? false,
            Favorite = AllFilters.FirstOrDefault(item => item.Key == 4 && item.Type == "Common.Popup.View")?.Selected ?? false,
        };
    }

    /// <summary>
    /// Standard store item set: seven platforms, then Hidden and Favorite, then one item per genre;
    /// Installed and Streamable are not included.
    /// </summary>
    public static List<KeyedDropdownItem> StoreFilters(IEnumerable<GamingGenre> genres)
    {
        var result = new List<KeyedDropdownItem>
        {
            ZendaviaGameSource,
            SteamGameSource,
            EpicGameSource,
            XboxGameSource,
            GeforceNOWGameSource(),
            XboxCloudGameSource,
            BattlenetGameSource,
            HiddenFeature,
            FavoriteFeature
        };
        result.AddRange(Genres(genres.ToList()));
        return result;
    }

    // Source filters
    public static KeyedDropdownItem ZendaviaGameSource => new()
    {
        Key = 1,
        Type = "Common.Popup.Platform",
        Text = "Zendavia",
        IsExpectedToFocus = true,
        Selected = false
    };
    
    /// <summary>
    /// Each of these properties builds a new item on every read, so lists built from them never
    /// share selection state.
    /// </summary>
    public static KeyedDropdownItem SteamGameSource => new()
    {
        Key = 2,
        Type = "Common.Popup.Platform",
        Text = "Steam",
        IsExpectedToFocus = true,
        Selected = false
    };
    
    public static KeyedDropdownItem EpicGameSource => new()
    {
        Key = 3,
        Type = "Common.Popup.Platform",
        Text = "Epic Games",
        IsExpectedToFocus = true,
        Selected = false
    };
    
    public static KeyedDropdownItem XboxGameSource => new()
    {
        Key = 5,
        Type = "Common.Popup.Platform",
        Text = "Xbox",
        IsExpectedToFocus = true,
        Selected = false
    };
    
    /// <summary>
    /// A method rather than a property so a caller can create the GeForce NOW item already
    /// selected.
    /// </summary>
    public static KeyedDropdownItem GeforceNOWGameSource(bool selected = false) => new()
    {
        Key = 4,
        Type = "Common.Popup.Platform",
        Text = "GeForce NOW",
        IsExpectedToFocus = true,
        Selected = selected
    };
    
    public static KeyedDropdownItem XboxCloudGameSource => new()
    {
        Key = 8,
        Type = "Common.Popup.Platform",
        Text = "Xbox Cloud",
        IsExpectedToFocus = true,
        Selected = false
    };
    
    public static KeyedDropdownItem BattlenetGameSource => new()
    {
        Key = 6,
        Type = "Common.Popup.Platform",
        Text = "Battle.net",
        IsExpectedToFocus = true,
        Selected = false
    };
    
    // Extra features
    public static KeyedDropdownItem InstalledFeature => new()
    {
        Key = 1,
        Type = "Common.Popup.View",
        Text = "Common.Popup.Installed",
        IsExpectedToFocus = true,
        Selected = false
    };
    
    /// <summary>
    /// Text holds a key like the other view items, not display text.
    /// </summary>
    public static KeyedDropdownItem StreamableFeature => new()
    {
        Key = 2,
        Type = "Common.Popup.View",
        Text = "Common.Popup.Streamable",
        IsExpectedToFocus = true,
        Selected = false
    };
    
    public static KeyedDropdownItem HiddenFeature => new()
    {
        Key = 3,
        Type = "Common.Popup.View",
        Text = "Common.Popup.Hidden",
        IsExpectedToFocus = true,
        Selected = false
    };

    public static KeyedDropdownItem FavoriteFeature => new()
    {
        Key = 4,
        Type = "Common.Popup.View",
        Text = "UserPages.Library.Favorite",
        IsExpectedToFocus = true,
        Selected = false
    };
    
    /// <summary>
    /// Each genre becomes a Genre item keyed by the genre's Id, which is the value Load and ToDto
    /// compare against Genres.
    /// </summary>
    public static List<KeyedDropdownItem> Genres(List<GamingGenre> genres)
    {
        return genres.Select(genre => new KeyedDropdownItem
        {
            Key = genre.Id,
            Type = "Common.Popup.Genre",
            Text = genre.Name,
            IsExpectedToFocus = true,
            Selected = false
        }).ToList();
    }
}
