/*
 * Bindable view of a game a user played recently, with its organization's name and icon and the
 * matching inventory entry.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Models.Accounts.Inventories;
using Zendavia.Mvvm;

namespace Zendavia.Models.Users;

public partial class RecentlyPlayedGame : ZendaviaPresentationObject
{
    [ObservableProperty]
    private long id;
    [ObservableProperty]
    private long organizationId;
    [ObservableProperty]
    private string name = string.Empty;
    [NotifyPropertyChangedFor(nameof(BackgroundOrBackgroundTitleCard))]
    [ObservableProperty]
    private string background;
    [ObservableProperty]
    private string cover;
    [NotifyPropertyChangedFor(nameof(BackgroundOrBackgroundTitleCard))]
    [ObservableProperty]
    private string backgroundTitleCard;
    [ObservableProperty]
    private string organizationName = string.Empty;
    [ObservableProperty]
    private string organizationIcon = string.Empty;
    [ObservableProperty]
    private InventoryGame inventoryGame;

    /// <summary>
    /// Prefers Background and falls back to BackgroundTitleCard only when Background is null, not
    /// when it is empty. Both source fields notify this property, so bindings refresh when either
    /// one changes.
    /// </summary>
    public string BackgroundOrBackgroundTitleCard => Background ?? BackgroundTitleCard;
}
