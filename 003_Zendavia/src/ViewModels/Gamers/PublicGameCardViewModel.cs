/*
 * Wraps a PublicGame as a card that exposes its id, name and cover. Its command opens the game
 * details page in the main window.
 */
using Zendavia.Analytics;
using Zendavia.Models;
using Zendavia.Mvvm;
using Zendavia.Services.StateManagement;
using Zendavia.Data.Constants;

namespace Zendavia.ViewModels.Gamers;

public partial class PublicGameCardViewModel : ZendaviaViewModel
{
    private readonly PublicGame _game;
    private readonly INavigationService _navigation;

    public long Id => _game.Id;

    public string Name => _game.Name;

    public string SafeCover => _game.SafeCover;

    public PublicGameCardViewModel(ViewModelDeps deps, PublicGame game, INavigationService navigation) : base(deps)
    {
        _game = game;
        _navigation = navigation;
    }

    [RelayCommand]
    private async Task NavigateToGameDetails()
    {
        // Passes GameId and Rating to the details page. A null Rating is replaced with a new
        // default instance, so a Rating value is always passed.
        await _navigation.GoToPageAsync(WindowIdentifiers.Main, "GameDetailsPage", NavigationPageName.GameDetails, 
            true, new() { { "GameId", _game.Id }, { "Rating", _game.Rating ?? new()} }, true);
    }
}
