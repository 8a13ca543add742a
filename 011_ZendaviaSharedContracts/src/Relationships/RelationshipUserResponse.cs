/*
 * Summarises a user for relationship lists with id, display name, nullable image URL, fallback
 * colour index and relative relationship status.
 */
using Zendavia.Shared.Domain.Enums;
namespace Zendavia.Shared.Contracts.Relationships;

public sealed record RelationshipUserResponse(
    Guid ProfileId,
    string DisplayName,
    string? ProfileImageUrl,
    int FallbackColorIndex,
    UserRelationshipRelativeStatus RelationshipStatus)
{
    /// <summary>
    /// Init-only and outside the positional parameters, so it stays null unless set in an object
    /// initializer or a with-expression.
    /// </summary>
    public int? FriendsCount { get; init; }
}
