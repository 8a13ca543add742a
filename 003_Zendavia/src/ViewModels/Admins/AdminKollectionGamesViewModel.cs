/*
 * Lets an admin choose which games belong to a kollection and in what order. The kollection
 * arrives as a navigation query property, InitializeAsync loads its games into ActiveGames, and
 * the add, remove and reorder commands then edit that list in memory only. Typing in the search
 * box starts a background search whose results fill SearchedGames. Save sends the whole list in
 * one call and navigates back.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Models;
using Zendavia.Models.Admins;
using Zendavia.Mvvm;
using Zendavia.Services.Admins;
using Zendavia.Services.StateManagement;
using Zendavia.ViewModels.Abstractions;
using Microsoft.Maui.Controls;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Zendavia.ViewModels.Admins;

[QueryProperty(nameof(ActiveKollection), nameof(ActiveKollection))]
[QueryProperty(nameof(IsMobile), nameof(IsMobile))]
public partial class AdminKollectionGamesViewModel : NavigationEnabledViewModelBase
{
    private readonly IAdminGameService _adminGameService;
    private readonly IAdminKollectionSetService _service;

    /// <summary>
    /// Every search sends this filter, so results come in pages of ten.
    /// </summary>
    [ObservableProperty] private PaginationFilter paginationFilter = new() { PageSize = 10 };
    [ObservableProperty] private bool editing;
    [ObservableProperty] private bool isMobile;

    [ObservableProperty] private ObservableCollection<AdminKollectionGame> activeGames = [];
    [ObservableProperty] private ObservableCollection<AdminGameSummary> searchedGames = [];

    [ObservableProperty] private string searchString = string.Empty;

    [ObservableProperty] private AdminKollection activeKollection = new();

    /// <summary>
    /// Bumped on each search-text change; a search result is applied only if the counter still
    /// matches the value taken when that search started.
    /// </summary>
    private int _searchGeneration ;

    public AdminKollectionGamesViewModel(
            ViewModelDeps deps,
            IAdminKollectionSetService curatedListService,
            IAdminGameService adminGameService,
            IShellManagementService shellManagementService)
            : base(deps, shellManagementService)
    {
        _adminGameService = adminGameService;
        _service = curatedListService;
    }

    public override async Task InitializeAsync()
    {
        // Depends on ActiveKollection already being set by navigation; otherwise the Id of the
        // default AdminKollection instance is queried.
        var games = await _service.GetKollectionGames(ActiveKollection.Id);
        
        ActiveGames = new ObservableCollection<AdminKollectionGame>(games);
    }

    [RelayCommand]
    public void AddGameToKollection(AdminGameSummary game)
    {
        // Duplicates are detected by product id, so adding the same game twice does nothing.
        var exists = ActiveGames.Any(g => g.ProductId == game.Id);

        if (exists) return;

        // Appended at the end: with three games listed, the new entry gets SortOrder 4.
        var item = new AdminKollectionGame
        {
            Id = 0,
            ProductId = game.Id,
            BackgroundTitleCard = game.BackgroundTitleCard,
            Name = game.Name,
            SortOrder = ActiveGames.Count + 1,
        };

        ActiveGames.Add(item);
    }

    [RelayCommand]
    public async Task Save()
    {
        // The whole list goes in one call; on a false result the page stays open and nothing local
        // changes.
        var success = await _service.CreateKollectionGames(ActiveKollection!.Id, ActiveGames.ToList());
        if (!success) return;

        // Keeps the count on the kollection object in step with the saved list before leaving.
        ActiveKollection.GameCount = ActiveGames.Count;
        await Back("..");
    }

    partial void OnSearchStringChanged(string value)
    {
        // Incremented even for empty text, so a search still in flight cannot refill the list
        // after it was cleared.
        var gen = Interlocked.Increment(ref _searchGeneration);
        if (string.IsNullOrWhiteSpace(value))
        {
            SearchedGames.Clear();
            return;
        }

        // Not awaited, so overlapping searches may finish out of order. Example: "ab" starts as
        // generation 5 and "abc" as 6; if 5 returns last, its results are dropped.
        _ = RefreshSearchedGames(value, gen);
    }

    [RelayCommand]
    public void SortOrderUp(AdminKollectionGame game)
    {
        if (game.SortOrder == 0)
            return;

        // Swaps with the entry one number higher: a game at 2 trades with the one at 3, so the
        // game moves later in the list.
        var swapItem = ActiveGames.FirstOrDefault(x => x.SortOrder == game.SortOrder + 1);
        if (game is null || swapItem is null || swapItem.SortOrder == 0)
            return;

        game.SortOrder++;
        swapItem.SortOrder--;
        // Changing SortOrder alone does not move items, so the bound collection is replaced with a
        // copy sorted by SortOrder.
        ActiveGames = [.. ActiveGames.OrderBy(x => x.SortOrder)];
    }

    [RelayCommand]
    public void SortOrderDown(AdminKollectionGame game)
    {
        if (game.SortOrder == 0)
            return;

        // Mirror of SortOrderUp: a game at 3 trades with the one at 2 and moves earlier.
        var swapItem = ActiveGames.FirstOrDefault(x => x.SortOrder == game.SortOrder - 1);
        if (game is null || swapItem is null || swapItem.SortOrder == 0)
            return;

        game.SortOrder--;
        swapItem.SortOrder++;
        ActiveGames = [.. ActiveGames.OrderBy(x => x.SortOrder)];
    }

    [RelayCommand]
    public void RemoveGame(AdminKollectionGame game)
    {
        if (!ActiveGames.Any(x => x.ProductId == game.ProductId)) return;

        // Closes the gap left by the removal: removing the game at 2 from 1,2,3,4 renumbers the
        // others to 1,2,3.
        foreach (var item in ActiveGames)
            if (item.SortOrder > game.SortOrder)
                item.SortOrder--;

        ActiveGames.Remove(game);
    }

    private async Task RefreshSearchedGames(string search, int generation)
    {
        var result = await _adminGameService.SearchSummary(search, PaginationFilter, IsMobile);

        await MainThread.InvokeOnMainThreadAsync(() =>
        {
            // Checked on the main thread right before the write, so only the latest search's
            // results are shown.
            if (generation != Volatile.Read(in _searchGeneration)) return;
            SearchedGames = new ObservableCollection<AdminGameSummary>(result);
        });
    }
}
