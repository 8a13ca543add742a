/*
 * Records one entitlement: item type and id, product source, amount, optional expiry date,
 * external id and a recently-visible flag.
 */
namespace Zendavia.Shared.Dtos.v1.Accounts;

public class EntitlementDto : TrackedDtoBase
{
    public required string ItemType { get; set; }
    public long ItemId { get; set; }
    public long ProductSourceId { get; set; }
    public int Amount { get; set; }
    public DateTime? ExpiryDate { get; set; }
    public required string ExternalId { get; set; }
    public bool RecentlyVisible { get; set; }
}
