/*
 * Holds the wishlist screen's display state for the view: the active games, the selected game, the
 * background image and whether the profile is open. It also exposes a ToggleWishlist command that
 * takes a Game.
 */
using Zendavia.Enums.Users;
using Zendavia.Mvvm;
using Zendavia.Models;
using Zendavia.Models.Users;
using Zendavia.Services;
using Zendavia.Services.Accounts;
using Zendavia.Services.StateManagement;
using Zendavia.ViewModels.Abstractions;
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.ComponentModel;

namespace Zendavia.ViewModels.Gamers;

public partial class WishlistViewModel : ViewModelBase
{
    readonly Zendavia.Services.Accounts.IStoreService storeService;
    readonly Zendavia.Services.INotificationService notificationService;
    /// <summary>
    /// A plain public field set to All. Changing it raises no property-change notification.
    /// </summary>
    public StoreGamesFilter storeGamesFilter = StoreGamesFilter.All;

    [ObservableProperty]
    public partial ObservableCollection<Game> ActiveGames { get; set; } = new();

    [ObservableProperty]
    public partial Game ActiveGame { get; set; } = default!;

    [ObservableProperty]
    public partial string ActiveStoreBackground { get; set; } = "store_bg.png";

    [ObservableProperty]
    public partial bool ProfileOpened { get; set; }

    public WishlistViewModel(ViewModelDeps deps, IStoreService storeService, INotificationService notificationService) : base(deps)
    {
        this.notificationService = notificationService;
        this.storeService = storeService;
    }

    [RelayCommand]
    private void ToggleWishlist(Game game)
    {
    }
}
