/*
 * Runs the store screen. InitializeAsync starts loading genres, featured games, the first page of
 * games, saved filters and suggested filters all at once, then builds the genre and filter lists
 * from the results. Commands either toggle filter-panel flags or change ActiveFilters, and most of
 * them then call GetFilteredGames. GetFilteredGames resets the paging cursor and replaces Games.
 * LoadMore instead advances the cursor from the last game shown and appends to Games.
 * ActiveFilters and PaginationFilter are the shared state sent to the store service on every
 * query.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Extensions.DependencyInjection;
using Zendavia.Models;
using Zendavia.Models.Stores;
using Zendavia.Mvvm;
using Zendavia.Services;
using Zendavia.Services.Accounts;
using Zendavia.Services.Appearance;
using Zendavia.ViewModels.Abstractions;
using AccountGameFilterDto = Zendavia.Shared.Dtos.v1.Accounts.AccountGameFilterDto;

namespace Zendavia.ViewModels.Gamers
{
    public partial class StoreViewModel : ViewModelBase
    {
        private readonly IGamingGenreService _genreService;
        private readonly IStoreService _storeService;
        /// <summary>
        /// Used only by ActivatorUtilities to build GameFilterViewModel instances. The container
        /// supplies their services, and the extra arguments are passed explicitly.
        /// </summary>
        private readonly IServiceProvider _serviceProvider;
        private readonly IAppearanceService _appearanceService;
        private readonly global::MapsterMapper.IMapper _mapper;
        
        public StoreViewModel(ViewModelDeps deps,
            IGamingGenreService genreService,
            IStoreService storeService,
            global::MapsterMapper.IMapper mapper,
            IServiceProvider serviceProvider, IAppearanceService appearanceService) : base(deps)
        {
            _genreService = genreService;
            _storeService = storeService;
            _mapper = mapper;
            _serviceProvider = serviceProvider;
            _appearanceService = appearanceService;
            
            // Written to the backing field, so no change notification fires during construction.
            // The filter is built from whatever _genreService.Genres holds at this point, which is
            // before InitializeAsync calls EnsureLoadedAsync.
            activeFilters = CreateStoreFilter();
        }

        public override async Task InitializeAsync()
        {
            try
            {
                SetIsBusy(true);
                
                // All five tasks start before any await, so they run concurrently. The games query
                // uses the ActiveFilters made in the constructor and does not wait for genre
                // loading.
                var genreTask = _genreService.EnsureLoadedAsync();
                var featuredTask = GetFeaturedGames();
                var gamesTask = GetFilteredGames();
                var savedFiltersTask = _storeService.GetAccountGameFiltersAsync();
                var suggestedFiltersTask = _storeService.GetSuggestedStoreFilter();

                await Task.WhenAll(genreTask, featuredTask, gamesTask, savedFiltersTask, suggestedFiltersTask);

                // Genres are read from the service's cache after EnsureLoadedAsync has completed,
                // not from a task result.
                GenreFilterList = new ObservableCollection<GamingGenre>(_genreService.Genres.Values.Select(o => o));
                
                // Result does not block here because WhenAll has already completed the task. Each
                // DTO becomes a full filter view model through CreateFilterViewModel.
                SavedFilterList 
                    = new ObservableCollection<GameFilterViewModel>(
                        savedFiltersTask.Result.Select(CreateFilterViewModel));
                
                
                SuggestedStoreFilters 
                    = new ObservableCollection<GameFilterViewModel>(
                        suggestedFiltersTask.Result.Select(CreateFilterViewModel));
                
                AvatarBackgroundImage = _appearanceService.ActiveSkinAvatarBackgroundImage;
                AvatarName = _appearanceService.ActiveSkinCommonName;
            }
            catch (Exception e)
            {
                //ignore
            }
            finally
            {
                // Runs whether or not any task failed, so the busy flag is always cleared.
                SetIsBusy(false);
            }
        }
        

        [ObservableProperty]
        private ObservableCollection<StoreGameSummary> games = new();
        
        [ObservableProperty]
        private ObservableCollection<GamingGenre> genreFilterList = new();
        

        [ObservableProperty]
        private PaginationFilter paginationFilter = new();
        
        [ObservableProperty]
        private string activeStoreBackground = "store_bg.png";

        /// <summary>
        /// Refreshed through NotifyPropertyChangedFor only when FeatureGames is reassigned.
        /// GetFeaturedGames always reassigns it.
        /// </summary>
        public bool HasFeatured => FeatureGames.Count > 0;
        
        [ObservableProperty]
        private bool profileOpened;
        
        [ObservableProperty]
        string avatarImage = string.Empty;
        
        [ObservableProperty]
        string avatarBackgroundImage = string.Empty;
        
        [ObservableProperty]
        string avatarName = string.Empty;
        
        /// <summary>
        /// Each of the four panel flags also raises FilterOpened, so bindings to FilterOpened
        /// update when any one of them changes.
        /// </summary>
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(FilterOpened))]
        private bool allFiltersOpened;
        
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(FilterOpened))]
        private bool featuredFiltersOpened;
        
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(FilterOpened))]
        private bool platformFiltersOpened;
        
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(FilterOpened))]
        private bool genreFiltersOpened;
        
        [ObservableProperty]
        private bool filtersVisible;
        
        /// <summary>
        /// True while any panel is open. For example, opening only the genre panel makes it true,
        /// and CloseFilters sets all four flags back to false.
        /// </summary>
        public bool FilterOpened => FeaturedFiltersOpened || PlatformFiltersOpened || GenreFiltersOpened || AllFiltersOpened;
        
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(HasSavedFilters))]
        private ObservableCollection<GameFilterViewModel> savedFilterList = new();
        
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(HasSuggestedFilters))]
        private ObservableCollection<GameFilterViewModel> suggestedStoreFilters = new();
        
        /// <summary>
        /// Notified automatically only when the list is reassigned. SaveActiveFilter and
        /// DeleteFilter change the list in place, so they raise this property themselves.
        /// </summary>
        public bool HasSavedFilters => SavedFilterList.Count > 0;
        
        public bool HasSuggestedFilters => SuggestedStoreFilters.Count > 0;
        
        [ObservableProperty]
        private GameFilterViewModel activeFilters;
        
        [ObservableProperty]
        private bool savingFilterActive;
        
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(HasFeatured))]
        ObservableCollection<FeatureGame> featureGames = new();
        
        [ObservableProperty] 
        private string filterName = string.Empty;
        
        [RelayCommand]
        private async Task AllFilterClicked()
        {
            // Discards the current criteria by building a fresh filter, then queries from the
            // first page.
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
            // Flips the genre's flag in place before the query runs, so the query sees the new
            // state.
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
            // With an empty name nothing is saved, and the save dialog stays open.
            if (string.IsNullOrEmpty(FilterName))
                return;
            
            ActiveFilters.Name = FilterName;
            
            // If the service returns null, the list, the name and the dialog state are left
            // unchanged.
            var filterRecord = await _storeService.SaveStoreFilterAsync(ActiveFilters);
            if (filterRecord == null) return;
            
            // The returned record is wrapped in a new view model, so the list entry reflects the
            // saved record rather than the ActiveFilters instance.
            SavedFilterList.Add(CreateFilterViewModel(filterRecord));

            FilterName = string.Empty;
            SavingFilterActive = false;
            
            // Needed because Add does not reassign SavedFilterList, so the attribute-generated
            // notification does not fire.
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
            // ActiveFilters becomes the very instance held in the list, so changes made through
            // ActiveFilters also show on that entry.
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
            // The entry is removed locally only when the service reports success.
            if (await _storeService.DeleteStoreFilterAsync(filter))
            {
                SavedFilterList.Remove(filter);
                OnPropertyChanged(nameof(HasSavedFilters));
            }
        }
        
        async Task GetFilteredGames()
        {
            // A LastSeenId of 0 restarts paging from the first page, so a new filter never
            // continues from an earlier cursor.
            this.PaginationFilter.LastSeenId = 0;
            var games = await _storeService.GetStoreGamesAsync(ActiveFilters, PaginationFilter);

            // Replacing the collection raises one property change instead of one notification per
            // item.
            Games = new ObservableCollection<StoreGameSummary>(games);
        }
        
        
        private GameFilterViewModel CreateFilterViewModel(AccountGameFilterDto dto)
        {
            // Starts from the default store filter, then Load overwrites it with the saved values.
            var vm = CreateStoreFilter();
            vm.Load(dto);
            return vm;
        }

        GameFilterViewModel CreateStoreFilter()
        {
            // "Store" and the StoreFilters list built from the current genres are the explicit
            // constructor arguments. Any other parameters come from _serviceProvider.
            return ActivatorUtilities.CreateInstance<GameFilterViewModel>(_serviceProvider, "Store", GameFilterViewModel.StoreFilters(_genreService.Genres.Values));
        }

        void ApplyFilterGenres()
        {
            
        }
        
        [RelayCommand]
        private async Task GetFeaturedGames()
        {
            var featuredGames = await _storeService.GetStoreFeaturedGamesAsync();

            // Reassigning the collection also raises HasFeatured.
            FeatureGames = new ObservableCollection<FeatureGame>(featuredGames);
        }
        
        [RelayCommand]
        private void ToggleWishlist(StoreGameSummary item)
        {
        }

        [RelayCommand]
        private async Task LoadMore()
        {
            IsLoading = true;
            
            // Uses the last shown game as the cursor. For example, if the last game has Id 42, the
            // service is asked for games after 42. An empty Games gives 0, which requests the
            // first page.
            this.PaginationFilter.LastSeenId = Games.LastOrDefault()?.Id ?? 0;
            
            var more = new List<StoreGameSummary>(await _storeService.GetStoreGamesAsync(ActiveFilters, PaginationFilter));
            // Each item is appended on its own, so each raises its own CollectionChanged event and
            // the items already shown keep their place.
            if (more.Count() > 0)
            {
                foreach (var morePost in more)
                {
                    Games.Add(morePost);
                }
            }
            
            IsLoading = false;
        }

        [ObservableProperty] private double currentScrollPosition;


        [ObservableProperty]
        private bool isLoading;
    }
}
