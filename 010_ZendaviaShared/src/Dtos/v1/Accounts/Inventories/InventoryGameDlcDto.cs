/*
 * A DLC in an account inventory for one game, with an optional cover, a release date and a
 * downloadable flag.
 */
namespace Zendavia.Shared.Dtos.v1.Accounts.Inventories;

public class InventoryGameDlcDto :  DtoBase
{
    public long     GameId      { get; set; }
    public required string   Name        { get; set; }
    public          string?   Description { get; set; }
    public          string?   Cover       { get; set; }
    public          DateTime  OriginalReleaseDateUtc { get; set; }
    public          bool      Downloadable { get; set; }
    /// <summary>
    /// The build id, build version and install path are all nullable, so any of them may be unset.
    /// </summary>
    public          long?     GameDlcBuildId { get; set; }
    public          Guid?     BuildVersion { get; set; }
    public          string?   InstallPath { get; set; }
    
}
