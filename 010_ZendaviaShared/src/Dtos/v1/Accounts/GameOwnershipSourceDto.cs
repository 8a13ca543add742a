/*
 * One source through which a game is held: internal name, optional store page and build, default
 * flag, last played date and seconds played.
 */
namespace Zendavia.Shared.Dtos.v1.Accounts;

public class GameOwnershipSourceDto
{
    public required string InternalName { get; set; }
    public string? StorePageUrl { get; set; }
    public long? BuildId { get; set; }
    public bool IsDefault { get; set; }
    public DateTime? LastPlayedDate { get; set; }
    public int PlayTimeInSeconds { get; set; }
}
