/*
 * Relationship status seen from one party, splitting sent from received; None is 0 and the
 * default.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Domain.Enums;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum UserRelationshipRelativeStatus
{
    None = 0,
    SentFriendRequest = 1,
    ReceivedFriendRequest = 2,
    AcceptedFriendRequest = 3,
    SentBlock = 4,
    ReceivedBlock = 5
}
