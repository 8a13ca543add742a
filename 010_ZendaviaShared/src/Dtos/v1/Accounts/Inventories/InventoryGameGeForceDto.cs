/*
 * A free-to-play flag and an external id, defaulting to false and an empty string.
 */
namespace Zendavia.Shared.Dtos.v1.Accounts.Inventories;

public class InventoryGameGeForceDto
{
    public bool FreeToPlay { get; set; } = false;
    public string ExternalId { get; set; } = string.Empty;
}
