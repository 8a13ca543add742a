/*
 * Relationship status without direction: request, friends or blocked; 0 names none.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Domain.Enums;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum UserRelationshipSymmetricalStatus
{
    FriendRequest = 1,
    Friends = 2,
    Blocked = 3
}
