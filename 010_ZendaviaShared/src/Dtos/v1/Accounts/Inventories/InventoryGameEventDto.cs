/*
 * A timed game event with a required name and description, optional card and icon images, and
 * start, end and release dates, the last of which is named as UTC.
 */
namespace Zendavia.Shared.Dtos.v1.Accounts.Inventories;

public class InventoryGameEventDto : DtoBase
{
    public long     GameId          { get; set; }
    public required string   Name            { get; set; }
    public required string   Description     { get; set; }
    public          string?   Card            { get; set; }
    public          string?   Icon            { get; set; }
    public          DateTime  StartDate       { get; set; }
    public          DateTime  EndDate         { get; set; }
    public          DateTime  OriginalReleaseDateUtc { get; set; }
}
