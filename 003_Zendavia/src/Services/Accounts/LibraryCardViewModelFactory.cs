/*
 * Builds library card view models, keeping the view-model dependencies, game launcher and
 * navigation service given at construction and passing them, with each call's library type, store,
 * game and window identifier, into every new card.
 */
using Zendavia.Models.Accounts.Inventories;
using Zendavia.Mvvm;
using Zendavia.Services.Accounts.Launchers;
using Zendavia.Services.StateManagement;
using Zendavia.Shared.Enums;
using Zendavia.Stores;
using Zendavia.ViewModels.Library;

namespace Zendavia.Services.Accounts;

public class LibraryCardViewModelFactory : ILibraryCardViewModelFactory
{
    private ViewModelDeps _deps;
    private ISharedGameLauncherService _gameLauncherService;
    private INavigationService _navigation;

    public LibraryCardViewModelFactory(ViewModelDeps deps, ISharedGameLauncherService gameLauncherService, INavigationService navigation)
    {
        _deps = deps;
        _gameLauncherService = gameLauncherService;
        _navigation = navigation;
    }

    /// <summary>
    /// Each call returns a new card; the window identifier is passed as a delegate, so the card
    /// reads its value when it invokes it, not when it is created.
    /// </summary>
    public LibraryCardViewModel Create(LibraryType libraryType, ILibraryStore libraryStore, InventoryGame game, Func<long> windowIdentifier)
        => new(_deps, game, libraryStore, _gameLauncherService, libraryType, _navigation, windowIdentifier);
}
