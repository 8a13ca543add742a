/*
 * Backs an admin screen for building, saving, listing, deleting and sorting named game filters.
 * One working AdminGameFilter, ActiveFilters, gathers genre, featured and source choices from the
 * click commands. SaveActiveFilter stamps it with the entered name and the current filter type,
 * then passes it to the filter service. InitializeAsync must run first, since it loads
 * GenreFilters and fills Filters. Switching the filter type clears genre choices and presets
 * featured or source values for that type.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Models;
using Zendavia.Models.Admins;
using Zendavia.Mvvm;
using Zendavia.Services;
using Zendavia.Services.Admins;
using Zendavia.Shared.Enums;
using Zendavia.ViewModels.Abstractions;
using MapsterMapper;

namespace Zendavia.ViewModels.Admins;

public partial class AdminGameFiltersViewModel : ViewModelBase
{
    private readonly IAdminGameFilterService _adminFilterService;
    private readonly IGamingGenreService _genreService;
    private readonly IMapper _mapper;

    [ObservableProperty]
    private PaginationFilter paginationFilter = new();
    
    [ObservableProperty]
    private ObservableCollection<AdminGameFilter> filters = [];
    
    [ObservableProperty]
    private AdminGameFilter activeFilters = new();
    
    [ObservableProperty]
    private string filterName = "";
    
    [ObservableProperty]
    private ObservableCollection<GamingGenre> genreFilters = [];
    
    [ObservableProperty]
    private string[] filterTypes = ["Library", "Store", "GeForceNOW"];
    
    /// <summary>
    /// Changing this raises notifications for the three derived flags below and runs
    /// OnActiveFilterTypeChanged, which adjusts ActiveFilters.
    /// </summary>
    [ObservableProperty, NotifyPropertyChangedFor(nameof(LibraryFilterActive)), NotifyPropertyChangedFor(nameof(StoreFilterActive)), NotifyPropertyChangedFor(nameof(GeforceFilterActive))]
    private string activeFilterType = "Library";

    public AdminGameFiltersViewModel(ViewModelDeps deps, IAdminGameFilterService adminFilterService, IGamingGenreService gamingGenreService, IMapper mapper) : base(deps)
    {
        _adminFilterService = adminFilterService;
        _genreService = gamingGenreService;
        _mapper = mapper;
    }
    
    public override async Task InitializeAsync()
    {
        await _genreService.EnsureLoadedAsync();
        // These same sorted genre instances are the ones GenreClicked toggles and ResetGenres
        // clears, so the display and the selection share objects.
        GenreFilters = new ObservableCollection<GamingGenre>(_genreService.Genres.Values.OrderBy(a => a.Name));
        await ReloadFiltersAsync();
    }
    
    public bool LibraryFilterActive => ActiveFilterType == "Library";
    public bool StoreFilterActive => ActiveFilterType == "Store";
    public bool GeforceFilterActive => ActiveFilterType == "GeForceNOW";
    
    [RelayCommand]
    private async Task DeleteFilter(AdminGameFilter filter)
    {
        var result = await _adminFilterService.DeleteAdminFilterAsync(filter);
        
        if (result)
            await ReloadFiltersAsync();
    }

    [RelayCommand]
    private async Task SaveActiveFilter()
    {
        // An empty name aborts silently; a null service result also returns early and keeps the
        // typed name, so only a successful save and reload clear it.
        if (string.IsNullOrEmpty(FilterName)) return;
        ActiveFilters.Name = FilterName;
        ActiveFilters.FilterType = ActiveFilterType;
        var result = await _adminFilterService.SaveAdminFilterAsync(ActiveFilters);
        if (result is null) return;
        await ReloadFiltersAsync();
        FilterName = string.Empty;
    }

    [RelayCommand]
    private void GenreClicked(GamingGenre genre)
    {
        // The highlight flag and the filter's genre selection are flipped together on each click;
        // changing one without the other lets the display drift from what gets saved.
        genre.FilterActive = !genre.FilterActive;
        ActiveFilters.ToggleGenre(genre);
    }

    private void ResetGenres()
    {
        ActiveFilters.ClearGenres();
        foreach (var gen in GenreFilters)
            gen.FilterActive = false;
    }

    private async Task ReloadFiltersAsync()
    {
        await _genreService.EnsureLoadedAsync();
        var filters = await _adminFilterService.GetAdminGameFiltersAsync();
        // Every reloaded filter receives a reference to this one copy, a snapshot of the service's
        // genres taken at reload time.
        var genreList = new Dictionary<long, GamingGenre>(_genreService.Genres);
        
        foreach (var f in filters)
        {
            f.GenreDict = genreList;
        }
        Filters = new ObservableCollection<AdminGameFilter>(filters);
    }

    partial void OnActiveFilterTypeChanged(string value)
    {
        // Each type clears the genre selection; Library and GeForceNOW also drop the featured
        // choice, while Store and GeForceNOW force a single source platform.
        switch (value)
        {
            case "Library":
                ActiveFilters.FeaturedFilter = StoreTypeFilter.None;
                ResetGenres();
                break;
            
            case "Store":
                ActiveFilters.SourceFilter = GamePlatformType.Steam;
                ResetGenres();
                break;
            
            case "GeForceNOW":
                ActiveFilters.FeaturedFilter  = StoreTypeFilter.None;
                ActiveFilters.SourceFilter = GamePlatformType.GeForceNOW;
                ResetGenres();
                break;
        }
    }

    [RelayCommand]
    private void FeatureFilterClicked(int filter)
    {
        // Clicking the value already selected resets it to None, and any other value replaces it,
        // so at most one featured value is held.
        if (ActiveFilters.FeaturedFilter ==  (StoreTypeFilter)filter)
            ActiveFilters.FeaturedFilter = StoreTypeFilter.None;
        else
            ActiveFilters.FeaturedFilter =  (StoreTypeFilter)filter;
    }
    
    [RelayCommand]
    private void SourceFilterClicked(int filter)
    {
        // XOR flips exactly the bits of the clicked value, so clicking the same value twice
        // restores the previous source set.
        ActiveFilters.SourceFilter ^=  (GamePlatformType)filter;
    }
    
    [RelayCommand]
    private void SortByName()
    {
        // Sorting builds a new collection; the next ReloadFiltersAsync replaces it in service
        // order, so the chosen sort is lost.
        Filters = new ObservableCollection<AdminGameFilter>(Filters.OrderBy(a => a.Name));
    }
    
    [RelayCommand]
    private void SortByStoreType()
    {
        Filters = new ObservableCollection<AdminGameFilter>(Filters.OrderBy(a => a.StoreTypeFilterString));
    }
    
    [RelayCommand]
    private void SortByFilterType()
    {
        Filters = new ObservableCollection<AdminGameFilter>(Filters.OrderBy(a => a.FilterType));
    }
}
