/*
 * Backs an admin screen for curating a store. It loads store games, featured games, genres and
 * saved filter presets from services, and exposes commands that change them. Featured games live
 * in FeaturedGames, ordered by a one-based SortOrder that the add, remove and move commands keep
 * equal to each item's position plus one; SaveFeaturedGames sends that list back. Filter commands
 * edit or swap ActiveFilters and then reload FilteredGames, while typing into SearchText starts a
 * debounced name search that fills SearchedGames.
 */
using System.Collections.ObjectModel;
using AsyncAwaitBestPractices;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Models;
using Zendavia.Models.Admins;
using Zendavia.Models.Stores;
using FeatureGame = Zendavia.Models.Admins.FeatureGame;
using Zendavia.Services;
using Zendavia.Services.Accounts;
using Zendavia.Services.Admins;
using Zendavia.Shared.Dtos.v1.Accounts;
using Zendavia.Shared.Dtos.v1.Admins;
using Zendavia.ViewModels.Abstractions;
using Zendavia.Mvvm;
using Microsoft.Extensions.DependencyInjection;

namespace Zendavia.ViewModels.Admins;

public partial class StoreViewModel : ViewModelBase
{
	private readonly IAdminGameService _gameService;
	private readonly IGamingGenreService _genreService;
	private readonly IFeaturedGameService _featuredGameService;
	private readonly IStoreService _storeService;
	private readonly IAdminStoreService _adminStoreService;

	/// <summary>
	/// Used only by CreateStoreFilter, to build filter view models whose other constructor
	/// arguments come from dependency injection.
	/// </summary>
	private readonly IServiceProvider _serviceProvider;

	public StoreViewModel(
		ViewModelDeps deps,
		IAdminGameService gameService,
		IGamingGenreService genreService,
		IFeaturedGameService featuredGameService,

		IStoreService storeService,
		IAdminStoreService adminStoreService,

		IServiceProvider serviceProvider
	) : base(deps) {
		_gameService = gameService;
		_genreService = genreService;
		_featuredGameService = featuredGameService;

		_storeService = storeService;
		_adminStoreService = adminStoreService;

		_serviceProvider = serviceProvider;

		// Gives ActiveFilters a real instance before any command runs, which the null! initializer
		// below relies on.
		ActiveFilters = CreateStoreFilter();
	}

	[ObservableProperty] private bool desktopView;

	[ObservableProperty] private ObservableCollection<StoreGameSummary> games = new();
	[ObservableProperty] private ObservableCollection<StoreGameSummary> searchedGames = new();
	[ObservableProperty] private ObservableCollection<StoreGameSummary> filteredGames = new();
	[ObservableProperty] private ObservableCollection<GamingGenre> genreFilterList = new();
	/// <summary>
	/// These NotifyPropertyChangedFor attributes fire only when the whole collection is replaced,
	/// so methods that Add or Remove items raise HasSuggestedFilters, HasFeatured and
	/// AmountFeatured themselves.
	/// </summary>
	[ObservableProperty][NotifyPropertyChangedFor(nameof(HasSuggestedFilters))] private ObservableCollection<GameFilterViewModel> suggestedStoreFilters = new();
	[ObservableProperty][NotifyPropertyChangedFor(nameof(HasFeatured), nameof(AmountFeatured))] private ObservableCollection<FeatureGame> featuredGames = new();

	[ObservableProperty] private string searchText = string.Empty;

	[ObservableProperty][NotifyPropertyChangedFor(nameof(FilterOpened))] private bool featuredFiltersOpened = false;
	[ObservableProperty][NotifyPropertyChangedFor(nameof(FilterOpened))] private bool platformFiltersOpened = false;
	[ObservableProperty][NotifyPropertyChangedFor(nameof(FilterOpened))] private bool genreFiltersOpened = false;
	[ObservableProperty] private bool filtersVisible = false;

	[ObservableProperty] private GameFilterViewModel activeFilters = null!;
	[ObservableProperty] private bool savingFilterActive;
	[ObservableProperty] private string filterName = string.Empty;

	/// <summary>
	/// FocusChange sets this from an int: 0 is List, 1 Store, 2 Search; any other int gives an
	/// unnamed value for which all four flags below are false.
	/// </summary>
	[ObservableProperty][NotifyPropertyChangedFor(nameof(ListActive), nameof(StoreActive), nameof(SearchActive), nameof(AddNewGameActive))] 
	private Filter filterFocus = Filter.List;

	private DateTime LastSearchChange;

	public bool HasSuggestedFilters => SuggestedStoreFilters.Count > 0;
	public bool HasFeatured => FeaturedGames.Count > 0;
	public int AmountFeatured => FeaturedGames.Count;

	public bool FilterOpened => FeaturedFiltersOpened || PlatformFiltersOpened || GenreFiltersOpened;
	
	public bool ListActive => FilterFocus == Filter.List;
	public bool StoreActive => FilterFocus == Filter.Store;
	public bool SearchActive => FilterFocus == Filter.Search;
	public bool AddNewGameActive => FilterFocus == Filter.List || FilterFocus == Filter.Store;

	public override async Task InitializeAsync() {

		try {
			// Cleared in finally, so the busy state ends even when a load step throws and the
			// remaining steps are skipped.
			SetIsBusy(true);
			
			await RefreshFeatured();

			GenreFilterList = new ObservableCollection<GamingGenre>(_genreService.Genres.Values);
			
			var filters = await _storeService.GetSuggestedStoreFilter();

			SuggestedStoreFilters =  new ObservableCollection<GameFilterViewModel>(filters.Select(CreateFilterViewModel));
		} catch (Exception) {
		} finally {
			SetIsBusy(false);
		}
	}

	#region Active Filter

	[RelayCommand]
	private async Task AllFilterClicked() {
		
		// Replaces the active filter with a fresh store filter rather than clearing the current
		// one, so a suggested filter that was active keeps its settings.
		ActiveFilters = CreateStoreFilter();
		ApplyFilterGenres();

		await GetFilteredGames();
	}

	[RelayCommand]
	private void FeaturedFiltersToggle() => FeaturedFiltersOpened = !FeaturedFiltersOpened;

	[RelayCommand]
	private void PlatformFiltersToggle() => PlatformFiltersOpened = !PlatformFiltersOpened;

	[RelayCommand]
	private void GenreFiltersToggle() => GenreFiltersOpened = !GenreFiltersOpened;

	[RelayCommand]
	private void CloseFilters()
	{
		FeaturedFiltersOpened = false;
		PlatformFiltersOpened = false;
		GenreFiltersOpened = false;
	}

	[RelayCommand]
	private async Task GenreClicked(GamingGenre genre)
	{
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
	private void SavingFilter() => SavingFilterActive = true;

	[RelayCommand]
	private async Task SaveActiveFilter()
	{
		// An empty name stops the save with the saving state still open.
		if (string.IsNullOrEmpty(FilterName)) { return; }

		ActiveFilters.Name = FilterName;

		var result = await _adminStoreService.SaveStoreFilterAsync(ActiveFilters);
		
		//error
		if (result is not { } success) {
			return;
		}

		SuggestedStoreFilters.Add(CreateFilterViewModel(success));
		FilterName = string.Empty;

		SavingFilterActive = false;

		OnPropertyChanged(nameof(HasSuggestedFilters));
	}

	[RelayCommand]
	private void CancelSavingFilter()
	{
		FilterName = string.Empty;
		SavingFilterActive = false;
	}

	[RelayCommand]
	private async Task SuggestedFilterClicked(GameFilterViewModel filter)
	{
		// The suggested entry itself, not a copy, becomes the active filter, so later changes
		// through ActiveFilters also show on that entry.
		ActiveFilters = filter;
		
		await GetFilteredGames();
	}

	[RelayCommand]
	private async Task DeleteFilter(GameFilterViewModel filter) {

		// The entry is removed from the list only when the service reports success.
		if (!await _adminStoreService.DeleteStoreFilterAsync(filter)) {
			return;
		}

		SuggestedStoreFilters.Remove(filter);
		OnPropertyChanged(nameof(HasSuggestedFilters));
	}

	private async Task GetFilteredGames()
	{
		var List = await _adminStoreService.GetFilteredGamesAsync(ActiveFilters);

		FilteredGames = new ObservableCollection<StoreGameSummary>(List);
	}

	private GameFilterViewModel CreateFilterViewModel(AccountGameFilterDto dto) {
		var filter = CreateStoreFilter();
		filter.Load(dto);
		
		return filter;
	}

	private GameFilterViewModel CreateStoreFilter() {
		// ActivatorUtilities uses the given name and filter set as constructor arguments and
		// resolves the rest from _serviceProvider; the filter set is built from the genres
		// currently in _genreService.
		return ActivatorUtilities.CreateInstance<GameFilterViewModel>(_serviceProvider, "Store", GameFilterViewModel.StoreFilters(_genreService.Genres.Values));
	}

	private void ApplyFilterGenres()
	{
		foreach (var genre in GenreFilterList)
		{

		}
	}

	#endregion
	#region Featured
	private async Task RefreshGames()
	{
		var list = await _gameService.GetStoreGamesAsync();
		Games = new ObservableCollection<StoreGameSummary>(list);
	}

	public async Task RefreshFeatured()
	{
		await RefreshGames();

		var list = await _featuredGameService.GetFeaturedGamesAsync();

		FeaturedGames = new ObservableCollection<FeatureGame>(list);
	}

	[RelayCommand]
	private void FocusChange(int value) => FilterFocus = (Filter)value;

	public enum Filter
	{
		List, Store, Search
	}
	
	[RelayCommand]
	private async Task SaveFeaturedGames()
	{
		// Holds one DTO per featured game, written in collection order, so each array index is
		// SortOrder minus one while the ordering rule holds.
		var Games = new CreateFeaturedGameDto[FeaturedGames.Count];
		var i = 0;

		foreach (var featuredGame in FeaturedGames)
		{
			var feature = new CreateFeaturedGameDto
				()
			{
				GameId = featuredGame.GameId,
				SortOrder = featuredGame.SortOrder,
				CoverType = featuredGame.CoverType,
				CountryId = 1
			};

			Games[i] = feature;
			i++;
		}

		await _gameService.SaveFeaturedGamesAsync(Games);
	}
	#endregion
	#region GameSearch
	public async Task SearchGameName()
	{
		// Works as a debounce: each change starts its own delayed call, and after 800 ms a call
		// searches only if no change came in the last 700 ms. For example, with changes at 0 and
		// 300 ms, the first call wakes at 800 ms, sees 500 ms since the last change and does
		// nothing; the second wakes at 1100 ms, sees 800 ms and searches.
		await Task.Delay(800);

		if(DateTime.Now - LastSearchChange > TimeSpan.FromMilliseconds(700) && !string.IsNullOrEmpty(SearchText))
		{
			SearchText ??= "";
			var list = await _featuredGameService.SearchGameByGameName(SearchText);
			SearchedGames = new ObservableCollection<StoreGameSummary>(list);
		}
	}

	partial void OnSearchTextChanged(string value)
	{
		if (string.IsNullOrEmpty(value)) { return; }

		LastSearchChange = DateTime.Now;

		// Not awaited, so the setter returns at once; exceptions from the search go to
		// SafeFireAndForget instead of the caller.
		SearchGameName().SafeFireAndForget();
	}

	[RelayCommand]
	private void AddGameToFeatured(StoreGameSummary game)
	{
		var gameToBeAdded = new FeatureGame();

		gameToBeAdded.GameId = game.Id;
		// Appending at Count + 1 keeps SortOrder equal to position plus one; with three featured
		// games, the new one gets 4.
		gameToBeAdded.SortOrder = FeaturedGames.Count + 1;
		gameToBeAdded.Game = game;

		FeaturedGames.Add(gameToBeAdded);
		OnPropertyChanged(nameof(HasFeatured));
		OnPropertyChanged(nameof(AmountFeatured));
	}

	[RelayCommand]
	private void RemoveGameFromSearch(StoreGameSummary game)
	{
		// Matches by game id; a game that is not featured leaves the list unchanged.
		var gameToBeRemoved = FeaturedGames.FirstOrDefault(g => g.GameId == game.Id);

		if (gameToBeRemoved != null) { RemoveGameFromFeatured(gameToBeRemoved); }
	}
	#endregion
	#region FeaturedGames
	[RelayCommand]
	private void RemoveGameFromFeatured(FeatureGame game)
	{
		// Shifts every later game up one slot before removing. Removing order 2 from 1, 2, 3 turns
		// 3 into 2, leaving 1, 2.
		foreach (var game2 in FeaturedGames)
		{
			if(game2.SortOrder > game.SortOrder) { game2.SortOrder--; }
		}

		FeaturedGames.Remove(game);
		OnPropertyChanged(nameof(HasFeatured));
		OnPropertyChanged(nameof(AmountFeatured));
	}

	[RelayCommand]
	private void SortMoveDown(FeatureGame game)
	{
		// Finds the neighbour one place lower in the order. The indexes below assume SortOrder
		// equals position plus one; the last game has no neighbour, so nothing changes.
		var game2 = FeaturedGames.FirstOrDefault(games => games.SortOrder == game.SortOrder +1);

		if (game2 != null)
		{
			var indexOf_Current = game.SortOrder - 1;
			var indexOf_Old = game2.SortOrder - 1;

			// Suppose the game is at order 2 (index 1) and its neighbour at order 3 (index 2). The
			// orders become 3 and 2, then the two items trade places so their positions match
			// their new orders.
			FeaturedGames[indexOf_Current].SortOrder++;
			FeaturedGames[indexOf_Old].SortOrder--;

			var swap = FeaturedGames[indexOf_Current];
			FeaturedGames[indexOf_Current] = FeaturedGames[indexOf_Old];
			FeaturedGames[indexOf_Old] = swap;
		}
	}

	[RelayCommand]
	private void SortMoveUp(FeatureGame game)
	{
		// Mirrors SortMoveDown with the neighbour one place higher; the first game has none, so
		// moving it up does nothing.
		var game2 = FeaturedGames.FirstOrDefault(games => games.SortOrder == game.SortOrder-1);

		if (game2 != null)
		{
			var indexOf_Current = game.SortOrder - 1;
			var indexOf_Old = game2.SortOrder - 1;

			FeaturedGames[indexOf_Current].SortOrder--;
			FeaturedGames[indexOf_Old].SortOrder++;

			var swap = FeaturedGames[indexOf_Current];
			FeaturedGames[indexOf_Current] = FeaturedGames[indexOf_Old];
			FeaturedGames[indexOf_Old] = swap;
		}
	}
	#endregion


	[RelayCommand]
	private void GoToGamePageCommand()
	{
	}
}
