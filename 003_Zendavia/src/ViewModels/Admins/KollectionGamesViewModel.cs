/*
 * Backs an admin screen that edits which games belong to one curated list and in what order.
 * Navigation supplies the list and a mobile flag as query properties, and InitializeAsync then
 * loads the list's current games into ActiveGames. Search results fill SearchedGames, and games
 * are added to the list from there. The sort and remove commands change SortOrder values in place,
 * and Save sends the whole ActiveGames set to the list service before navigating back.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Models;
using Zendavia.Models.Admins;
using Zendavia.Mvvm;
using Zendavia.Services.Admins;
using Zendavia.Services.StateManagement;
using Zendavia.ViewModels.Abstractions;
using MapsterMapper;

namespace Zendavia.ViewModels.Admins;

[QueryProperty(nameof(ActiveList), nameof(ActiveList))]
[QueryProperty(nameof(IsMobile), nameof(IsMobile))]
public partial class KollectionGamesViewModel : NavigationEnabledViewModelBase
{
    private readonly IAdminGameService _gameService;
    private readonly IAdminProductService _productService;
    private readonly IAdminKollectionListService _curatedListService;
    private readonly IMapper _mapper;

    public KollectionGamesViewModel(
        ViewModelDeps deps,
        IAdminKollectionListService curatedListService,
        IMapper mapper,
        IAdminGameService gameService,
        IAdminProductService productService,
        IShellManagementService shellManagementService
    )
        : base(deps, shellManagementService)
    {
        _curatedListService = curatedListService;
        _mapper = mapper;
        _gameService = gameService;
        _productService = productService;
    }

    [ObservableProperty]
    private PaginationFilter _paginationFilter = new() { PageSize = 10 };

    [ObservableProperty]
    private ObservableCollection<AdminKollectionGame> _activeGames = [];

    [ObservableProperty]
    private ObservableCollection<AdminGameSummary> _searchedGames = [];

    [ObservableProperty]
    private string _searchString = string.Empty;

    [ObservableProperty]
    private bool _editing;

    [ObservableProperty]
    private AdminKollectionList _activeList = new();

    [ObservableProperty]
    private bool _isMobile;

    public override async Task InitializeAsync()
    {
        // Uses ActiveList.Id, so the result depends on the list passed in through navigation.
        var activeGames = await _curatedListService.GetKollectionGames(ActiveList.Id);

        ActiveGames = new(activeGames);
    }

    [RelayCommand]
    public void AddGameToList(AdminGameSummary game)
    {
        // Duplicates are detected by product id, so adding the same search result twice does
        // nothing.
        if (ActiveGames.Any(g => g.ProductId == game.Id))
            return;

        ActiveGames.Add(
            new AdminKollectionGame
            {
                Id = 0,
                ProductId = game.Id,
                BackgroundTitleCard = game.BackgroundTitleCard,
                Name = game.Name,
                SortOrder = ActiveGames.Count + 1,
            }
        );
    }

    [RelayCommand]
    public async Task SearchGames()
    {
        // Empty search text skips the call and leaves the previous results in place.
        if (string.IsNullOrEmpty(SearchString))
            return;

        var searchedGames = await _gameService.SearchSummary(SearchString, PaginationFilter, IsMobile);

        SearchedGames = new(searchedGames);
    }

    [RelayCommand]
    public async Task Save()
    {
        if (ActiveGames.Count == 0)
            return;

        var result = await _curatedListService.CreateGames([.. ActiveGames], ActiveList.Id);

        // On failure the view stays open with the edits intact; on success the list's game count
        // is updated before going back.
        if (!result)
            return;

        ActiveList.GameCount = ActiveGames.Count;

        await Back("..");
    }

    [RelayCommand]
    public void SortOrderUp(AdminKollectionGame game)
    {
        if (game.SortOrder == 0)
            return;

        var next = ActiveGames.FirstOrDefault(x => x.SortOrder == game.SortOrder + 1);

        if (game is null || next is null || next.SortOrder == 0)
            return;

        // Swaps with the game one number higher: a game at 2 and its neighbour at 3 become 3 and
        // 2. A game with no higher neighbour keeps its number.
        game.SortOrder += 1;
        next.SortOrder -= 1;

        // Replacing the collection raises a change for ActiveGames, so bound views redraw in the
        // new order.
        ActiveGames = new(ActiveGames.OrderBy(x => x.SortOrder));
    }

    [RelayCommand]
    public void SortOrderDown(AdminKollectionGame game)
    {
        if (game.SortOrder == 0)
            return;

        var next = ActiveGames.FirstOrDefault(x => x.SortOrder == game.SortOrder - 1);

        if (game is null || next is null || next.SortOrder == 0)
            return;

        // Mirrors SortOrderUp: a game at 3 and its neighbour at 2 become 2 and 3.
        game.SortOrder -= 1;
        next.SortOrder += 1;

        ActiveGames = new(ActiveGames.OrderBy(x => x.SortOrder));
    }

    [RelayCommand]
    public void RemoveGame(AdminKollectionGame game)
    {
        if (!ActiveGames.Any(x => x.ProductId == game.ProductId))
            return;

        // Closes the gap left by the removal: removing 2 from games numbered 1 to 4 renumbers 3
        // and 4 to 2 and 3.
        foreach (var item in ActiveGames)
        {
            if (item.SortOrder > game.SortOrder)
            {
                item.SortOrder -= 1;
            }
        }
        ActiveGames.Remove(game);
    }
}
