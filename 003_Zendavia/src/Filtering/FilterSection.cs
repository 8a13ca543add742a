/*
 * Base for filter sections holding a set of accepted values; a section counts as active only while
 * that set is non-empty.
 */
using Zendavia.Models.Accounts.Inventories;

namespace Zendavia.Filtering;

public abstract class FilterSection<T> : IFilterSection
{
    public abstract IEnumerable<InventoryGame> GetFilteredGames(IEnumerable<InventoryGame> games);
    public abstract bool GameShouldBeFiltered(InventoryGame game);

    public bool Any()
    {
        return FilterSet.Count != 0;
    }

    public HashSet<T> FilterSet { get; set; } = [];
    public bool NeedsDistinct => false;
}
