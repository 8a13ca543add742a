/*
 * Direction for a sort; Asc is zero, the default value.
 */
namespace Zendavia.Shared.BuildingBlocks.Querying.Sorting;

public enum SortDirection
{
    Asc,
    Desc,
}
