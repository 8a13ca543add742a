/*
 * Per-game user settings: favorite, hidden and streaming-favorite flags, plus default launcher ids
 * for normal and streaming play, either of which may be null.
 */
namespace Zendavia.Shared.Dtos.v1.Accounts.Inventories;

public class InventoryGameFilterDto : DtoBase
{
    public      long   GameId                    { get; set; }
    public      bool   Favorite                  { get; set; }
    public      bool   Hidden                    { get; set; }
    public      bool   StreamingFavorite         { get; set; }
    public      long?  DefaultLauncherId         { get; set; }
    public      long?  DefaultStreamingLauncherId{ get; set; }
}
