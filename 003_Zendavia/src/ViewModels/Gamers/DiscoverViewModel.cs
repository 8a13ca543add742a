/*
 * Shows games related to one game, plus that game's details. Navigation sets GameId through the
 * query property, and the change handler starts a background load whose errors are only logged.
 * The load fetches up to 24 related games and wraps each as a card view model. It then fetches the
 * game's details and attaches the matching entry from the general library store. The busy flag is
 * set for the whole load and cleared even when a call throws.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using AsyncAwaitBestPractices;
using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Analytics;
using Zendavia.Models;
using Zendavia.Mvvm;
using Zendavia.Services.Accounts;
using Zendavia.Services.StateManagement;
using Zendavia.Shared.Enums;
using Zendavia.Stores;
using Zendavia.StateManagement;
using Zendavia.ViewModels.Abstractions;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Maui.Controls;

namespace Zendavia.ViewModels.Gamers;

[QueryProperty(nameof(GameId), nameof(GameId))]
public partial class DiscoverViewModel : NavigationEnabledViewModelBase
{
    private readonly IStoreService _storeService;
    private readonly ILibraryStore _libraryStore;

    public DiscoverViewModel(
        ViewModelDeps deps,
        IShellManagementService shellManagementService,
        IStoreService storeService,
        [FromKeyedServices(LibraryType.General)] ILibraryStore libraryStore) : base(deps, shellManagementService)
    {
        _storeService = storeService;
        _libraryStore = libraryStore;
    }

    [ObservableProperty] private long gameId;
    /// <summary>
    /// Starts as an empty instance, so bindings have an object before the first load finishes.
    /// </summary>
    [ObservableProperty] private GameDetails game = new GameDetails();
    [ObservableProperty] private ObservableCollection<PublicGameCardViewModel> discoveredGames = [];
    [ObservableProperty] private double scrollHeight = -1;

    partial void OnGameIdChanged(long value)
    {
        // A property-change handler cannot await, so the load runs detached; an exception is
        // logged with the id and never reaches the setter.
        GetDiscoveredGames(value).SafeFireAndForget((ex) => Logger.LogError(ex, "Failed to load discovered games for {GameId}", value));
    }

    private async Task GetDiscoveredGames(long id)
    {
        try
        {
            SetIsBusy(true);

            // Related games are fetched first; if this call throws, details are never requested
            // and Game keeps its previous value.
            var discoveredGames = await _storeService.GetDiscoverMoreGames(id, 24);

            DiscoveredGames = new ObservableCollection<PublicGameCardViewModel>(discoveredGames.Select(game => new PublicGameCardViewModel(Deps, game, ShellManagementService)));

            Game = await _storeService.GetGameDetails(id);

            if (Game is not null)
            {
                // The lookup uses the Id from the returned details, not the navigation id, to link
                // the store entry with the general library's record.
                Game.InventoryGame = _libraryStore.GetGameById(Game.Id);
            }
        }
        finally
        {
            SetIsBusy(false);
        }
    }
}
