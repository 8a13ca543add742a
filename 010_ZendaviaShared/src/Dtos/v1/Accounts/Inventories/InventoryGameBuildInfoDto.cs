/*
 * Identifies a game build by its id, version guid and executable name.
 */
namespace Zendavia.Shared.Dtos.v1.Accounts.Inventories;

public class InventoryGameBuildInfoDto
{
    public long GameBuildId { get; set; }
    public string Executable { get; set; }
    public Guid BuildVersion { get; set; }
}
