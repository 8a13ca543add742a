/*
 * Keeps games that have at least one selected genre id.
 */
using Zendavia.Models.Accounts.Inventories;

namespace Zendavia.Filtering;

public class GenreSection : FilterSection<long>
{
    public override IEnumerable<InventoryGame> GetFilteredGames(IEnumerable<InventoryGame> games)
    {
        IEnumerable<InventoryGame> source = games;
        return FilterSet.Count != 0
            ? source.Where(g => g.GenreLookup.Any(ge => FilterSet.Contains(ge)))
            : source;
    }

    public override bool GameShouldBeFiltered(InventoryGame game)
    {
        // An empty set accepts every game; otherwise one shared genre suffices, so a set of {3, 7}
        // accepts a game tagged only 7.
        return FilterSet.Count == 0 || game.GenreLookup.Any(g => FilterSet.Contains(g));
    }
}
