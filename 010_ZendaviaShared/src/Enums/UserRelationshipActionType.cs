using System.Text.Json.Serialization;

namespace Zendavia.Shared.Enums;

/// <summary>
/// Lists the actions taken on a user relationship, carried in JSON by member name; numbering starts
/// at one, so the default zero matches no member.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter<UserRelationshipActionType>))]
public enum UserRelationshipActionType
{
	SendFriendRequest = 1,
	CancelFriendRequest = 2,
	AcceptFriendRequest = 3,
	DeclineFriendRequest = 4,
	RemoveFriend = 5,
	Block = 6,
	Unblock = 7
}
