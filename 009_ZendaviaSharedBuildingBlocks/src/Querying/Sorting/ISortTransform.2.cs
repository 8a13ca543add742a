namespace Zendavia.Shared.BuildingBlocks.Querying.Sorting;

public interface ISortTransform : IQueryTransform
{
    /// <summary>
    /// Adds a secondary ordering after an earlier sort, where Apply starts a new one.
    /// </summary>
    IOrderedQueryable ThenApply(IOrderedQueryable query);
}
