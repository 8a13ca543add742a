/*
 * A game subscription with a required name and description, an expiration date and a UTC original
 * release date.
 */
namespace Zendavia.Shared.Dtos.v1.Accounts.Inventories;

public class InventoryGameSubscriptionDto : DtoBase
{
    public long    GameId       { get; set; }
    public required string  Name         { get; set; }
    public required string  Description  { get; set; }
    public DateTime ExpirationDate { get; set; }
    public DateTime OriginalReleaseDateUtc { get; set; }
}
