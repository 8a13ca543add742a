/*
 * Restricts games to those available on at least one selected platform, using the unflagged
 * platform values.
 */
using Zendavia.Models.Accounts.Inventories;
using Zendavia.Shared.Enums.Filters;

namespace Zendavia.Filtering;

public class PlatformSection : FilterSection<UnflaggedGamePlatformType>
{
    public override IEnumerable<InventoryGame> GetFilteredGames(IEnumerable<InventoryGame> games)
    {
        IEnumerable<InventoryGame> source = games;
        return FilterSet.Count != 0
            ? source.Where(g => g.PlatformLookup.Any(p => FilterSet.Contains(p)))
            : source;
    }

    public override bool GameShouldBeFiltered(InventoryGame game)
    {
        // An empty set accepts everything; otherwise any overlap between the game's platforms and
        // the set accepts it.
        return FilterSet.Count == 0 || game.PlatformLookup.Any(p => FilterSet.Contains(p));
    }
}
