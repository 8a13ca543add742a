/*
 * Filters inventory games, either a whole sequence at once or one game at a time through
 * GameShouldBeFiltered.
 */
namespace Zendavia.Filtering;

public interface IFilterSection
{
    IEnumerable<Models.Accounts.Inventories.InventoryGame> GetFilteredGames(IEnumerable<Models.Accounts.Inventories.InventoryGame> games);

    bool GameShouldBeFiltered(Models.Accounts.Inventories.InventoryGame game);

    bool Any();

    bool NeedsDistinct { get; }
}
