/*
 * Describes another user's profile in relationship views: id, display name, image URL with a
 * fallback colour index, nullable biography and age group, two visibility flags, and the
 * relationship status relative to the viewer.
 */
using Zendavia.Shared.Domain.Enums.EntityIds;
using Zendavia.Shared.Domain.Enums;
namespace Zendavia.Shared.Contracts.Relationships;

public sealed record GetRelationshipUserProfileResponse(
    Guid ProfileId,
    string DisplayName,
    int FallbackColorIndex,
    string ProfileImageUrl,
    string? Biography,
    AgeGroupId? AgeGroupId,
    bool LibraryVisible,
    bool FriendsListVisible,
    UserRelationshipRelativeStatus RelationshipStatus);
