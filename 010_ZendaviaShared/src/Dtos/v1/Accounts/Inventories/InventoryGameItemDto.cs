/*
 * An item held in a game inventory with its amount, carrying its category's id alongside the
 * category's optional name and description on the same object, and requiring only Name.
 */
namespace Zendavia.Shared.Dtos.v1.Accounts.Inventories;

public class InventoryGameItemDto :  DtoBase
{
    public long     GameId                       { get; set; }
    public long     GameItemCategoryId           { get; set; }
    public string?  GameItemCategoryName         { get; set; }
    public string?  GameItemCategoryDescription  { get; set; }
    public required string   Name                        { get; set; }
    public          string?   Description                 { get; set; }
    public          int       Amount                      { get; set; }
}
