/*
 * One ordered suggestion that pairs a required game with a product source id and its inventory
 * sources.
 */
using Zendavia.Shared.Dtos.v1.Accounts.Inventories;

namespace Zendavia.Shared.Dtos.v1.Public;

public class PublicSuggestedDto {
    public int SortOrder { get; set; }
    public long ProductSourceId { get; set; }

    public required PublicSuggestedGameDto Game { get; set; }

    public ICollection<InventoryGameSourceDto> Sources { get; set; } = [];
}
