/*
 * Summary of a game build with its organization and build id, plus the required build name,
 * version guid and executable.
 */
namespace Zendavia.Shared.Dtos.v1.Accounts.Inventories;

public class InventoryGameSummaryDto : DtoBase
{
    public long OrganizationId { get; set; }
    public long GameBuildId { get; set; }
    public required string GameBuild { get; set; }
    public required Guid BuildVersion { get; set; }
    public required string Executable { get; set; }
}
