using System.Text.Json.Serialization;

namespace Zendavia.Shared.Enums;

/// <summary>
/// Lists relationship states, with separate values for a sent and a received request, carried in
/// JSON by member name; zero is None.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter<UserRelationshipStatus>))]
public enum UserRelationshipStatus
{
	None = 0,
	RequestSent = 1,
	RequestReceived = 2,
	Friends = 3,
	Blocked = 4
}
