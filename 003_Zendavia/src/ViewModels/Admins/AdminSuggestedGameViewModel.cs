/*
 * Keeps an admin-edited, ordered list of suggested games and lets the admin search games, add,
 * remove and reorder entries, then save the whole list. Loading fills Games from the
 * suggested-game service and hooks each item's PropertyChanged to GamesChanged, so edits set
 * Editing. Save sends the full list and replaces Games with the returned items, re-hooking them.
 * Search text changes start a delayed search that only runs if no newer change arrived within the
 * debounce window. Dispose unhooks the current items.
 */
using System.Collections.ObjectModel;
using AsyncAwaitBestPractices;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Models;
using Zendavia.Models.Admins;
using Zendavia.Mvvm;
using Zendavia.Services.Admins;
using Zendavia.ViewModels.Abstractions;
using MapsterMapper;

namespace Zendavia.ViewModels.Admins;

public partial class AdminSuggestedGameViewModel : ViewModelBase
{
    private readonly IAdminGameService _gameService;
    private readonly IAdminSuggestedGameService _adminSugestedGameService;
    private readonly IAdminProductService _adminProductService;
    private readonly IMapper _mapper;
    /// <summary>
    /// Every search uses this filter, so results come four per page; each search text change resets
    /// it to page one.
    /// </summary>
    [ObservableProperty] private PaginationFilter paginationFilter = new PaginationFilter() { PageSize = 4 };
    [ObservableProperty] private ObservableCollection<AdminSuggestedGame> games = [];
    [ObservableProperty] private ObservableCollection<AdminGameSummary> searchedGames = [];
    [ObservableProperty] private bool editing;
    [ObservableProperty] private string searchText = string.Empty;

    /// <summary>
    /// Set on each non-empty search text change and read by SearchGameName to decide whether a
    /// newer keystroke has superseded a pending search.
    /// </summary>
    DateTime LastSearchChange;

    public AdminSuggestedGameViewModel(ViewModelDeps deps, IAdminGameService gameService, IAdminSuggestedGameService adminSugestedGameService, IAdminProductService adminProductService, IMapper mapper) : base(deps)
    {
        _gameService = gameService;
        _adminSugestedGameService = adminSugestedGameService;
        _adminProductService = adminProductService;
        _mapper = mapper;
    }

    public override async Task InitializeAsync()
    {
        await RefreshGames();
    }

    void GamesChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        Editing = true;
    }

    [RelayCommand]
    public async Task Save()
    {
        var games = await _adminSugestedGameService.Create(Games.ToList());
        foreach (var item in Games)
        {
            // Old items are unhooked before being replaced so that discarded objects no longer
            // flip Editing.
            item.PropertyChanged -= GamesChanged;
        }
        Games = new ObservableCollection<AdminSuggestedGame>(games);
        foreach (var item in Games)
        {
            item.PropertyChanged += GamesChanged;
        }
        Editing = false;
    }

    [RelayCommand]
    public async Task CancelEdit()
    {
        // Reloading from the service discards all local adds, removals and reorders.
        await RefreshGames();
        Editing = false;
    }

    public async Task RefreshGames()
    {
        var games = await _adminSugestedGameService.Get();

        Games = new ObservableCollection<AdminSuggestedGame>(games);
        foreach (var item in Games)
        {
            item.PropertyChanged += GamesChanged;
        }
    }


    public async Task SearchGameName()
    {
        // Example: changes at 0 ms and 300 ms start two calls; the first wakes at 800 ms, sees 500
        // ms since the last change and skips, and the second wakes at 1100 ms, sees 800 ms and
        // searches.
        await Task.Delay(800);

        if ((DateTime.Now - LastSearchChange) > TimeSpan.FromMilliseconds(700) && !string.IsNullOrEmpty(SearchText))
        {
            if (string.IsNullOrEmpty(SearchText))
            {
                return;
            }

            var games = await _gameService.SearchSummary(SearchText, PaginationFilter, false);

            SearchedGames = new ObservableCollection<AdminGameSummary>(games);
        }
    }

    partial void OnSearchTextChanged(string value)
    {
        // Empty text returns early, so the previous results stay shown and no search starts.
        PaginationFilter.PageNumber = 1;

        if (string.IsNullOrEmpty(value))
        {
            return;
        }

        LastSearchChange = DateTime.Now;

        SearchGameName().SafeFireAndForget();
    }

    [RelayCommand]
    public void SortOrderUp(AdminSuggestedGame game)
    {
        // The entry whose SortOrder is one higher swaps places with this one, so 2 and 3 become 3
        // and 2; an entry with no such neighbour is left unchanged.
        var prevGame = Games.FirstOrDefault(x => x.SortOrder == (game.SortOrder + 1));

        if (game == null || prevGame == null || prevGame.SortOrder == 0)
        {
            return;
        }

        game.SortOrder++;
        prevGame.SortOrder--;

        // Building a new sorted collection is what reorders the displayed list.
        Games = new ObservableCollection<AdminSuggestedGame>(Games.OrderBy(x => x.SortOrder));
    }
    [RelayCommand]
    public void SortOrderDown(AdminSuggestedGame game)
    {
        var prevGame = Games.FirstOrDefault(x => x.SortOrder == (game.SortOrder - 1));

        if (game == null || prevGame == null || prevGame.SortOrder == 0)
        {
            return;
        }

        game.SortOrder--;
        prevGame.SortOrder++;

        Games = new ObservableCollection<AdminSuggestedGame>(Games.OrderBy(x => x.SortOrder));
    }

    [RelayCommand]
    void AddToList(AdminGameSummary game)
    {
        // A product already in the list is ignored.
        if (Games.Any(x => x.ProductId == game.Id))
        {
            return;
        }

        // A new entry takes the next position, so with three entries it gets SortOrder 4. It is
        // not hooked to GamesChanged, which is why Editing is set directly.
        Games.Add(new AdminSuggestedGame()
        {

            ProductId = game.Id,
            ProductSourceId = 1,
            SortOrder = Games.Count + 1,
            Game = new AdminSuggested()
            {
                Name = game.Name,
                Cover = game.Cover,
            }
        });
        Editing = true;
    }
    [RelayCommand]
    void RemoveFromList(AdminSuggestedGame game)
    {
        // Entries after the removed one shift up by one, so removing 2 from 1 to 4 leaves 1, 2 and
        // 3.
        foreach (var item in Games)
        {
            if (item.SortOrder > game.SortOrder)
            {
                item.SortOrder--;
            }
        }
        Games.Remove(game);
        Editing = true;
    }

    [RelayCommand]
    private async Task RefreshSearched()
    {
        // Reruns the current query and page right away, with no debounce.
        var games = await _gameService.SearchSummary(SearchText, PaginationFilter, false);

        SearchedGames = new ObservableCollection<AdminGameSummary>(games);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            foreach (var item in Games)
            {
                item.PropertyChanged -= GamesChanged;
            }
        }
        base.Dispose(disposing);
    }
}
