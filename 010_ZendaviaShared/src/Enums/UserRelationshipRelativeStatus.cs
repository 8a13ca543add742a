using System.Text.Json.Serialization;

namespace Zendavia.Shared.Enums;

/// <summary>
/// Lists relationship states with separate sent and received values for requests and blocks,
/// carried in JSON by member name; zero is None.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter<UserRelationshipRelativeStatus>))]
public enum UserRelationshipRelativeStatus
{
	None = 0,
	SentFriendRequest = 1,
	ReceivedFriendRequest = 2,
	AcceptedFriendRequest = 3,
	SentBlock = 4,
	ReceivedBlock = 5
}
