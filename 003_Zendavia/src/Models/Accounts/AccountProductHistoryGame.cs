using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Models.Abstractions;
using Zendavia.Models.Accounts.Inventories;
using Zendavia.Mvvm;

namespace Zendavia.Models.Accounts;

/// <summary>
/// A game from the product history endpoint
/// </summary>
public partial class AccountProductHistoryGame : ZendaviaPresentationObject, INavigableGame
{
    /// <summary>
    /// Setting this also raises a change for HasInventoryGame; null means no inventory entry is
    /// linked.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(HasInventoryGame))]
    private InventoryGame? inventoryGame;

    public long Id { get; set; }
    public required string Name { get; set; }
    public string? Cover { get; set; }
    public string? BackgroundTitleCard {get;set;}
    public ParentalRating? Rating { get; set; }
    /// <summary>
    /// Computed with no notification of its own; it relies on the attribute on inventoryGame above.
    /// </summary>
    public bool HasInventoryGame => InventoryGame is not null;

    /// <summary>
    /// Describes the action used on this page
    /// ex: BoughtGame, UpgradedGame
    /// </summary>
    public string? ActionType { get; set; }
}
