/*
 * Accepts games carrying any selected metadata value, and when judging a single game also rejects
 * hidden ones unless Hidden is selected.
 */
using Zendavia.Models.Accounts.Inventories;
using Zendavia.Shared.Enums.Filters;

namespace Zendavia.Filtering;

public class MetadataSection : FilterSection<GameMetadataBoolean>
{
    public override IEnumerable<InventoryGame> GetFilteredGames(IEnumerable<InventoryGame> games)
    {
        IEnumerable<InventoryGame> source = games;
        return FilterSet.Count != 0
            ? source.Where(g => g.MetadataLookup.Any(m => FilterSet.Contains(m)))
            : source;
    }

    public override bool GameShouldBeFiltered(InventoryGame game)
    {
        if (FilterSet.Count == 0)
        {
            return true;
        }

        bool anyMatch = game.MetadataLookup.Any(m => FilterSet.Contains(m));

        // With a set of {Favorite}, a game that is both favorite and hidden matches but is still
        // rejected here.
        if (!FilterSet.Contains(GameMetadataBoolean.Hidden) &&
            game.MetadataLookup.Contains(GameMetadataBoolean.Hidden))
        {
            return false;
        }

        return anyMatch;
    }
}
