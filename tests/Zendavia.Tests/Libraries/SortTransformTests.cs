/*
 * Checks how a collection of sort transforms is applied to a query. A static transform uses a key
 * selector and a direction. A dynamic one uses a property named by a string. The first transform
 * sets the order and later ones only break ties.
 */
using Zendavia.Shared.BuildingBlocks.Querying.Sorting;

namespace Zendavia.Tests.Libraries;

public class SortTransformTests
{
    private sealed record Game(string Name, int Year);

    /// <summary>
    /// Two games share 2001, so the name sort has a tie to break. The source order b, a, c is what
    /// stays when nothing is applied.
    /// </summary>
    private static readonly IQueryable<Game> Games = new[]
    {
        new Game("b", 2001), new Game("a", 2001), new Game("c", 1999),
    }.AsQueryable();

    [Fact]
    public void The_first_transform_orders_and_later_ones_break_ties()
    {
        // Year descending puts the 2001 games (b, a) before c from 1999. The name sort then orders
        // the tie as a, b, giving a, b, c.
        var sort = new SortTransformCollection<Game>()
            .AddStatic(g => g.Year, SortDirection.Desc)
            .AddDynamic("name");

        // The lowercase "name" finds the Name property.
        Assert.Equal(["a", "b", "c"], sort.Apply(Games).Select(g => g.Name));
    }

    [Fact]
    public void An_empty_collection_leaves_the_order_alone()
    {
        Assert.Equal(["b", "a", "c"], new SortTransformCollection<Game>().Apply(Games).Select(g => g.Name));
    }

    [Fact]
    public void An_unknown_property_fails_when_the_transform_is_made()
    {
        // Game has no Rating property, so the dynamic transform throws when it is built rather
        // than when applied.
        Assert.Throws<ArgumentException>(() => new DynamicSortTransform<Game>("Rating"));
    }
}
