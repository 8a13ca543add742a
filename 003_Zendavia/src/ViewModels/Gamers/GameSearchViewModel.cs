/*
 * Backs a game search page that runs one query against two sources: a paged incremental data
 * source that fills ZendaviaGamesSource, and a one-shot IGDB search that replaces IgdbGames.
 * Setting SearchParameters, usually through shell navigation, trims the text and then starts
 * Search. Search runs both lookups at once and uses a version counter so that only the newest
 * query updates the IGDB results, focus and completion flags. The derived header and no-results
 * flags are recomputed when SearchCompleted, IgdbGames or the data source's own properties change.
 * Dispose removes the handler attached to the data source.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using AsyncAwaitBestPractices;
using Zendavia.DataSources;
using Zendavia.Models;
using Zendavia.Models.Search.Gamers;
using Zendavia.Mvvm;
using Zendavia.Services.Users;
using Zendavia.ViewModels.Abstractions;
using Microsoft.Extensions.Logging;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Dispatching;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Utilities.Observables;
using System.Collections.ObjectModel;
using Zendavia.Services.StateManagement;
using Zendavia.Utilities.Virtualization;

namespace Zendavia.ViewModels.Gamers;

[QueryProperty(nameof(SearchParameters), nameof(SearchParameters))]
public partial class GameSearchViewModel : NavigationEnabledViewModelBase, LormeDor.Focus.IFocusCancel, LormeDor.Focus.IFocusCommand
{
    private readonly ISearchService _searchService;
    private readonly MapsterMapper.IMapper _mapper;
    /// <summary>
    /// Kept in a field so Dispose can detach the same delegate that the constructor attached.
    /// </summary>
    private readonly PropertyChangedEventHandler _onIncrementalDataSourceChanged;
    [ObservableProperty]
    private GameSearchIncrementalDataSource _incrementalDataSource;
    [ObservableProperty, NotifyPropertyChangedFor(nameof(FilterOpened))]
    private bool _featuredFiltersOpened;
    [ObservableProperty, NotifyPropertyChangedFor(nameof(FilterOpened))]
    private bool _genreFiltersOpened;
    [ObservableProperty]
    private bool _filtersVisible;
    [ObservableProperty, NotifyPropertyChangedFor(nameof(IsZendaviaFocus), nameof(IsIgdbFocus))]
    private Focus _currentFocus;
    [ObservableProperty, NotifyPropertyChangedFor(nameof(ShowZendaviaHeader), nameof(ShowZendaviaNoResults), nameof(ShowIgdbHeader), nameof(ShowIgdbNoResults))]
    private bool _searchCompleted;
    /// <summary>
    /// Incremented by each Search call; a run whose captured value no longer matches it has been
    /// superseded.
    /// </summary>
    private int _searchVersion;

    public bool IsZendaviaFocus => CurrentFocus == Focus.Zendavia;
    public bool IsIgdbFocus => CurrentFocus == Focus.Igdb;

    public bool FilterOpened => FeaturedFiltersOpened || GenreFiltersOpened;
    public GameSearchViewModel(
        ViewModelDeps deps,
        ISearchService searchService,
        IShellManagementService shellManagementService,
        MapsterMapper.IMapper mapper,
        IDispatcher dispatcher) : base(deps, shellManagementService)
    {
        _searchService = searchService;
        _mapper = mapper;
        // Pages load 30 items at a time, with at most one active request.
        IncrementalDataSource = new GameSearchIncrementalDataSource(_searchService, (game) =>
            {
                return new PublicGameCardViewModel(Deps, game, ShellManagementService);
            },
            new IncrementalDataSourceOptions<PublicGameCardViewModel>()
            {
                Dispatcher = dispatcher,
                Logger = Deps.LoggerFactory.CreateLogger<GameSearchIncrementalDataSource>(),
                PageSize = 30,
                ActiveRequestLimit = 1,
            });

        // ZendaviaGamesSource is filled from the incremental data source.
        ZendaviaGamesSource.AttachDataSource(IncrementalDataSource);
        // HasZendaviaGames, ZendaviaResultsCount and the Zendavia header flags are computed from
        // the data source, so nothing announces their changes unless these property names are
        // relayed.
        _onIncrementalDataSourceChanged = (_, e) =>
        {
            if (e.PropertyName == nameof(IncrementalDataSource.TotalItemsAvailable)
                || e.PropertyName == nameof(IncrementalDataSource.IsLoading)
                || e.PropertyName == nameof(IncrementalDataSource.CanLoadNextPage))
            {
                OnPropertyChanged(nameof(HasZendaviaGames));
                OnPropertyChanged(nameof(ZendaviaResultsCount));
                OnPropertyChanged(nameof(ShowZendaviaHeader));
                OnPropertyChanged(nameof(ShowZendaviaNoResults));
            }
        };
        IncrementalDataSource.PropertyChanged += _onIncrementalDataSourceChanged;
    }

    [ObservableProperty]
    private string _searchParameters = string.Empty;

    partial void OnSearchParametersChanged(string value)
    {
        // Writing the trimmed value re-enters this hook once with the trimmed text, which then
        // searches. For example, "  halo " becomes "halo", and the search runs only on the second
        // pass.
        var trimmed = value?.Trim() ?? string.Empty;
        if (trimmed != value)
        {
            SearchParameters = trimmed;
            return;
        }
        OnPropertyChanged(nameof(SearchString));
        Search().SafeFireAndForget();
    }

    /// <summary>
    /// Formats the query for display with a leading space and quotes, e.g. "halo" becomes `
    /// "halo"`.
    /// </summary>
    public string SearchString => $" \"{SearchParameters}\"";

    public int ZendaviaResultsCount => IncrementalDataSource.TotalItemsAvailable;

    public bool HasZendaviaGames => ZendaviaResultsCount > 0;

    [ObservableProperty]
    private ObservableKeyedList<PublicGameCardViewModel> _zendaviaGamesSource = new(x => x.Id.ToString());

    [ObservableProperty, NotifyPropertyChangedFor(nameof(HasIgdbGames), nameof(ShowIgdbHeader), nameof(ShowIgdbNoResults))]
    private ObservableCollection<IgdbSearchGame> _igdbGames = new();

    public bool HasIgdbGames => IgdbGames.Count > 0;

    public bool ShowZendaviaHeader => SearchCompleted && HasZendaviaGames;
    public bool ShowZendaviaNoResults => SearchCompleted && !HasZendaviaGames;
    public bool ShowIgdbHeader => SearchCompleted && HasIgdbGames;
    public bool ShowIgdbNoResults => SearchCompleted && !HasIgdbGames;

    [ObservableProperty]
    public bool _isBusy = true;

    public async Task Search()
    {
        // Snapshots the query and the version so a later call can mark this run as stale.
        var version = ++_searchVersion;
        var searchParameters = SearchParameters;
        SearchCompleted = false;
        SetIsBusy(true);
        IsBusy = true;

        try
        {
            // Both tasks start before either is awaited, so the two lookups run concurrently.
            var zendaviaTask = IncrementalDataSource.SetSearchAsync(searchParameters);
            var igdbTask = _searchService.SearchIgdbGames(searchParameters);

            // A failed Zendavia search is ignored here; its results, if any, come through the data
            // source.
            try { await zendaviaTask; }
            catch (Exception) { }

            IEnumerable<IgdbSearchGame> igdbGamesList;
            try { igdbGamesList = await igdbTask; }
            catch (Exception) { igdbGamesList = Array.Empty<IgdbSearchGame>(); }
            // Stale run, e.g. search 1 finishing after search 2 began: its IGDB list is dropped,
            // and the finally block leaves SearchCompleted and IsBusy for the newer run.
            if (version != _searchVersion) return;

            // Assigning a new collection goes through the generated setter, which raises the
            // HasIgdbGames and IGDB header notifications.
            IgdbGames = new(igdbGamesList);

            // The IGDB tab is chosen only when Zendavia found nothing and IGDB found something; in
            // every other case Zendavia is focused.
            CurrentFocus = HasZendaviaGames || !HasIgdbGames ? Focus.Zendavia : Focus.Igdb;
        }
        finally
        {
            SetIsBusy(false);
            // Only the newest run clears busy and shows the result headers.
            if (version == _searchVersion)
            {
                SearchCompleted = true;
                IsBusy = false;
            }
        }
    }

    [RelayCommand]
    private async Task RefreshSearch() => await Search();

    [RelayCommand]
    private void FeaturedFiltersToggle() => FeaturedFiltersOpened = !FeaturedFiltersOpened;

    [RelayCommand]
    private void GenreFiltersToggle() => GenreFiltersOpened = !GenreFiltersOpened;

    /// <summary>
    /// The command parameter is cast directly to Focus, where 0 is Zendavia and 1 is Igdb.
    /// </summary>
    [RelayCommand]
    private void SetFocus(int focus) => CurrentFocus = (Focus)focus;

    [RelayCommand]
    private async Task OpenIGDBGame(IgdbSearchGame game)
    {
        try
        {
            // A game without a URL has nothing to open, so the command does nothing.
            if (game.Url == null)
            {
                return;
            }
            var uri = new Uri(game.Url);
            await Browser.Default.OpenAsync(uri, BrowserLaunchMode.SystemPreferred);
        }
        catch (Exception)
        {
        }
    }

    [RelayCommand]
    private async Task OpenIGDB()
    {
        try
        {
            // Opens the IGDB site's home page in the system browser; any failure to open it is
            // ignored.
            var uri = new Uri(@"https://www.igdb.com/");
            await Browser.Default.OpenAsync(uri, BrowserLaunchMode.SystemPreferred);
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Cancel for the focus interfaces reuses the back-navigation command and takes no parameter.
    /// </summary>
    public System.Windows.Input.ICommand CancelCommand => BackCommand;
    public object? CancelParameter => null;
    public enum Focus
    {
        Zendavia = 0,
        Igdb = 1
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            // Detaches the relay handler so the data source no longer raises this view model's
            // property notifications.
            IncrementalDataSource.PropertyChanged -= _onIncrementalDataSourceChanged;
        }

        base.Dispose(disposing);
    }
}
