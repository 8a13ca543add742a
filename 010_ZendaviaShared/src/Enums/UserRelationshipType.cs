using System.Text.Json.Serialization;

namespace Zendavia.Shared.Enums;

/// <summary>
/// Lists the same three relationship states by number as the symmetrical set, plus None at zero,
/// carried in JSON by member name.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter<UserRelationshipType>))]
public enum UserRelationshipType
{
	None = 0,
	FriendRequest = 1,
	Friends = 2,
	Blocked = 3
}
