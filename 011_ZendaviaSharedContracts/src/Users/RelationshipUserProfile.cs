using Zendavia.Shared.Domain.Enums.EntityIds;

namespace Zendavia.Shared.Contracts.Users;

/// <summary>
/// Represents a person in an account's realtime relationship neighbourhood.
/// </summary>
/// <param name="ProfileId">The profile's public stable identifier.</param>
/// <param name="DisplayName">The human-readable name shown in social lists.</param>
/// <param name="FallbackColorIndex">The zero-based fallback colour index used when no image is available.</param>
/// <param name="ProfileImageUrl">The optional profile image URL already hydrated by Core.</param>
/// <param name="Biography">The optional public biography.</param>
/// <param name="AgeGroupId">The optional dedicated age-group membership.</param>
/// <param name="LibraryVisible">Whether this profile's library is visible to the current account.</param>
/// <param name="FriendsListVisible">Whether this profile exposes its accepted-friend list to the current account.</param>
/// <param name="RelationshipStatus">The relative relationship status from the current account's perspective.</param>
public sealed record RelationshipUserProfile(
    Guid ProfileId,
    string DisplayName,
    int FallbackColorIndex,
    string? ProfileImageUrl,
    string? Biography,
    AgeGroupId? AgeGroupId,
    bool LibraryVisible,
    bool FriendsListVisible,
    Domain.Enums.UserRelationshipRelativeStatus RelationshipStatus);
