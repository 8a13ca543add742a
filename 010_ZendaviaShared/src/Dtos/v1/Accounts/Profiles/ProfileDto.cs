/*
 * Profile view: privacy flag, icon and colour index, display name defaulting to empty, friend and
 * relationship statuses, friend and game counts, achievement score and biography.
 */
using Zendavia.Shared.Enums;

namespace Zendavia.Shared.Dtos.v1.Accounts.Profiles;

public class ProfileDto : DtoBase
{
    public bool IsPrivate { get; set; }
    public string? Icon { get; set; }
    public long FallbackColorIndex { get; set; }
    public string DisplayName { get; set; } = string.Empty;
    public FriendStatus FriendStatus { get; set; }
    public UserRelationshipStatus RelationshipStatus { get; set; }
    public int FriendCount { get; set; }
    public int GameCount { get; set; }
    public int GameAchievementScore { get; set; }
    public string? Biography { get; set; }
}
