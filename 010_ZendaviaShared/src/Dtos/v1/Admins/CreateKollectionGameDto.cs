/*
 * Adds one product to a Kollection list at the given sort order.
 */
namespace Zendavia.Shared.Dtos.v1.Admins;

public class CreateKollectionGameDto
{
    public long ProductId { get; set; }
    public long SortOrder { get; set; }
}
