using System.Text.Json.Serialization;

namespace Zendavia.Shared.Enums;

/// <summary>
/// Lists relationship states without sent or received sides, carried in JSON by member name; zero
/// matches no member.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter<UserRelationshipSymmetricalStatus>))]
public enum UserRelationshipSymmetricalStatus
{
	FriendRequest = 1,
	Friends = 2,
	Blocked = 3
}
