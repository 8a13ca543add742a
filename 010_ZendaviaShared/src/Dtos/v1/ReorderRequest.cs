/*
 * Assigns one item, identified by ID, a new sort order value.
 */
namespace Zendavia.Shared.Dtos.v1;

public class ReorderRequest
{
    public long ItemId { get; set; }

    public long SortOrder { get; set; }
}
