/*
 * A subscription to a Kreator with an expiry date, an optional tier id and a favorite flag.
 */
namespace Zendavia.Shared.Dtos.v1.Accounts.Inventories;

public class InventoryKreatorSubscriptionDto : DtoBase
{
    public DateTime ExpiryDate    { get; set; }
    public long     KreatorId     { get; set; }
    public long?    TierId        { get; set; }
    public bool     Favorited     { get; set; }
}
