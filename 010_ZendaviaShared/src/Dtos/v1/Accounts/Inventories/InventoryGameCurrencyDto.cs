/*
 * A named currency balance for one game, where only Name is required and Description may be null.
 */
namespace Zendavia.Shared.Dtos.v1.Accounts.Inventories;

public class InventoryGameCurrencyDto :  DtoBase
{
    public long     GameId      { get; set; }
    public required string   Name        { get; set; }
    public          string?   Description { get; set; }
    public          int       Amount      { get; set; }
}
