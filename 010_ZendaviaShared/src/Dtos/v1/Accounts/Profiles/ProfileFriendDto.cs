/*
 * One friend entry on a profile: friend id, optional icon, display name defaulting to empty, and
 * colour index.
 */
namespace Zendavia.Shared.Dtos.v1.Accounts.Profiles;

public class ProfileFriendDto
{
    public long FriendId { get; set; }
    public string? Icon { get; set; }
    public string DisplayName { get; set; } = string.Empty;
    public long FallbackColorIndex { get; set; }
}
