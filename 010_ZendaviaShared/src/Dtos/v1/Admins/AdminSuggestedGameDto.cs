/*
 * Places one suggested game at an integer sort order, keyed by its product id and product source
 * id.
 */
namespace Zendavia.Shared.Dtos.v1.Admins;

public class AdminSuggestedGameDto
{
    public long ProductId { get; set; }
    public long ProductSourceId { get; set; }

    public int SortOrder { get; set; }

    public AdminSuggestedDto Game { get; set; }
}
