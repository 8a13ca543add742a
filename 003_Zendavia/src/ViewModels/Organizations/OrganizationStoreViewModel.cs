/*
 * Backs an organization's store page by holding the active game filter, which filter panels are
 * open, the saved and suggested filters, and the games on screen. Most filter commands end in
 * GetFilteredGames, which clears the pagination cursor and replaces Games with the first page
 * fetched for ActiveFilters and this page's Identifier. LoadMore instead sets the cursor from the
 * last game shown and appends the next page. Filters are built through the service provider, so
 * each receives its dependencies plus the "Store" argument and the current genre list. Saving and
 * deleting filters go through the store service, and SavedFilterList changes only when that call
 * succeeds.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Shared.Dtos.v1.Accounts;
using Zendavia.Services;
using Zendavia.Services.Accounts;
using Zendavia.Services.StateManagement;
using Microsoft.Extensions.DependencyInjection;
using Zendavia.Models;
using Zendavia.Models.Stores;
using Zendavia.Shared.Enums;
using Zendavia.Mvvm;
using Zendavia.ViewModels.Abstractions;

namespace Zendavia.ViewModels.Organizations;
public partial class OrganizationStoreViewModel : NavigationEnabledViewModelBase
{
    private readonly IServiceProvider _serviceProvider;
    private readonly IOrganizationStoreService _organizationStoreService;
    private readonly IStoreService _storeService;

    /// <summary>
    /// Each of the four opened flags also raises a change for FilterOpened, so bindings to that
    /// computed property refresh when any one panel opens or closes.
    /// </summary>
    [ObservableProperty, NotifyPropertyChangedFor(nameof(FilterOpened))]
    private bool allFiltersOpened;

    [ObservableProperty, NotifyPropertyChangedFor(nameof(FilterOpened))]
    private bool featuredFiltersOpened;

    [ObservableProperty, NotifyPropertyChangedFor(nameof(FilterOpened))]
    private bool platformFiltersOpened;

    [ObservableProperty, NotifyPropertyChangedFor(nameof(FilterOpened))]
    private bool genreFiltersOpened;

    [ObservableProperty]
    private bool filtersVisible;

    [ObservableProperty]
    private ObservableCollection<StoreGameSummary> games = [];

    [ObservableProperty]
    private PaginationFilter paginationFilter = new PaginationFilter();

    [ObservableProperty]
    private GameFilterViewModel activeFilters;

    [ObservableProperty]
    private ObservableCollection<GamingGenre> genreFilterList = [];

    /// <summary>
    /// This attribute fires only when the collection instance is replaced, not when items are added
    /// or removed, so SaveActiveFilter and DeleteFilter raise HasSavedFilters themselves.
    /// </summary>
    [ObservableProperty, NotifyPropertyChangedFor(nameof(HasSavedFilters))]
    private ObservableCollection<GameFilterViewModel> savedFilterList = [];

    [ObservableProperty, NotifyPropertyChangedFor(nameof(HasSuggestedFilters))]
    private ObservableCollection<GameFilterViewModel> suggestedStoreFilters = [];

    [ObservableProperty]
    private string filterName = string.Empty;

    [ObservableProperty]
    private bool savingFilterActive;

    [ObservableProperty]
    private bool isLoading;

    [ObservableProperty]
    private double currentScrollPosition;

    public OrganizationStoreViewModel(
        ViewModelDeps deps,
        IServiceProvider serviceProvider,
        IOrganizationStoreService organizationStoreService,
        IShellManagementService shellManagementService,
        IStoreService storeService) : base(deps, shellManagementService)
    {
        _serviceProvider = serviceProvider;
        _organizationStoreService = organizationStoreService;
        _storeService = storeService;
        // ActiveFilters starts as a fresh store filter so the first GetFilteredGames call from
        // InitializeAsync has a filter to send.
        ActiveFilters = CreateStoreFilter();
    }

    public override async Task InitializeAsync()
    {
        await GetFilteredGames();
    }

    public bool FilterOpened => FeaturedFiltersOpened || PlatformFiltersOpened || GenreFiltersOpened || AllFiltersOpened;
    public bool HasSavedFilters => SavedFilterList.Count > 0;
    public bool HasSuggestedFilters => SuggestedStoreFilters.Count > 0;

    [RelayCommand]
    private async Task AllFilterClicked()
    {
        // Replaces the active filter with a new default one, dropping any earlier selection, then
        // reloads from the first page.
        ActiveFilters = CreateStoreFilter();
        ApplyFilterGenres();
        await GetFilteredGames();
    }

    [RelayCommand]
    private async Task WishlistFilterClicked()
    {
        await GetFilteredGames();
    }

    [RelayCommand]
    private void AllFilterToggle()
    {
        AllFiltersOpened = !AllFiltersOpened;
    }

    [RelayCommand]
    private void FeaturedFiltersToggle()
    {
        FeaturedFiltersOpened = !FeaturedFiltersOpened;
    }

    [RelayCommand]
    private void PlatformFiltersToggle()
    {
        PlatformFiltersOpened = !PlatformFiltersOpened;
    }

    [RelayCommand]
    private void GenreFiltersToggle()
    {
        GenreFiltersOpened = !GenreFiltersOpened;
    }

    [RelayCommand]
    private void CloseFilters()
    {
        AllFiltersOpened = false;
        FeaturedFiltersOpened = false;
        PlatformFiltersOpened = false;
        GenreFiltersOpened = false;
    }

    [RelayCommand]
    private async Task GenreClicked(GamingGenre genre)
    {
        // The genre object itself is flipped, so any filter holding that same instance sees the
        // change; the list is then reloaded from the first page.
        genre.FilterActive = !genre.FilterActive;
        await GetFilteredGames();
    }

    [RelayCommand]
    private async Task FeatureFilterClicked(int filter)
    {
        await GetFilteredGames();
    }

    [RelayCommand]
    private async Task PlatformFilterClicked(int filter)
    {
        await GetFilteredGames();
    }

    [RelayCommand]
    private void SavingFilter()
    {
        SavingFilterActive = true;
    }

    [RelayCommand]
    private async Task SaveActiveFilter()
    {
        // An empty name stops the save, and SavingFilterActive stays true so the name input
        // remains open.
        if (string.IsNullOrEmpty(FilterName))
        {
            return;
        }

        // The name is written onto the active filter before the call and stays there even if the
        // service returns null.
        ActiveFilters.Name = FilterName;
        AccountGameFilterDto filter = await _storeService.SaveStoreFilterAsync(ActiveFilters);

        if (filter is null)
        {
            return;
        }

        // The returned DTO is wrapped in a new filter view model rather than adding ActiveFilters,
        // so the saved entry is separate from the filter still in use.
        SavedFilterList.Add(CreateFilterViewModel(filter));
        FilterName = string.Empty;
        SavingFilterActive = false;
        OnPropertyChanged(nameof(HasSavedFilters));
    }

    [RelayCommand]
    private void CancelSavingFilter()
    {
        FilterName = string.Empty;
        SavingFilterActive = false;
    }

    [RelayCommand]
    private async Task SavedFilterClicked(GameFilterViewModel filter)
    {
        // The clicked entry is assigned directly as the active filter, then the list reloads from
        // the first page.
        ActiveFilters = filter;
        await GetFilteredGames();
    }

    [RelayCommand]
    private async Task SuggestedFilterClicked(GameFilterViewModel filter)
    {
        ActiveFilters = filter;
        await GetFilteredGames();
    }

    [RelayCommand]
    private async Task DeleteFilter(GameFilterViewModel filter)
    {
        // The entry is removed only when the service reports success; on false the list is
        // unchanged.
        if (await _storeService.DeleteStoreFilterAsync(filter))
        {
            SavedFilterList.Remove(filter);
            OnPropertyChanged(nameof(HasSavedFilters));
        }
    }

    private async Task GetFilteredGames()
    {
        // Clearing LastSeenValue makes the query start from the first page, and replacing Games
        // resets what LoadMore later appends to.
        PaginationFilter.LastSeenValue = null;
        IEnumerable<Models.Stores.StoreGameSummary> games = await _organizationStoreService.GetStoreGames(ActiveFilters, PaginationFilter, Identifier);
        Games = new ObservableCollection<StoreGameSummary>(games);
    }

    private GameFilterViewModel CreateFilterViewModel(AccountGameFilterDto dto)
    {
        GameFilterViewModel filter = CreateStoreFilter();
        filter.Load(dto);
        return filter;
    }

    private GameFilterViewModel CreateStoreFilter()
    {
        // Each call resolves the genre service and builds the filter from its current Genres
        // values, with "Store" passed ahead of the constructor arguments resolved from the
        // provider.
        return ActivatorUtilities.CreateInstance<GameFilterViewModel>(_serviceProvider, "Store", GameFilterViewModel.StoreFilters(_serviceProvider.GetRequiredService<IGamingGenreService>().Genres.Values));
    }

    private void ApplyFilterGenres()
    {
        foreach (GamingGenre genre in GenreFilterList)
        {
        }
    }

    [RelayCommand]
    private void ToggleWishlist(StoreGameSummary item)
    {
    }

    [RelayCommand]
    private async Task LoadMore()
    {
        IsLoading = true;

        // The last loaded game's name is the cursor for the next page; with no games it is null,
        // the same as a first-page query. For example, if Games ends with a game named "B", the
        // request carries "B" as LastSeenValue.
        PaginationFilter.LastSeenValue = Games.LastOrDefault()?.Name;
        List<StoreGameSummary> games = new(await _organizationStoreService.GetStoreGames(ActiveFilters, PaginationFilter, Identifier));

        // An empty page leaves Games unchanged.
        if (games.Count() > 0)
        {
            foreach (StoreGameSummary game in games)
            {
                Games.Add(game);
            }
        }

        IsLoading = false;
    }
}
