/*
 * Actions on a user relationship: friend-request steps, removing a friend, block and unblock.
 */
namespace Zendavia.Shared.Domain.Enums;

public enum RelationshipActionType
{
    SendFriendRequest = 1,
    CancelFriendRequest = 2,
    AcceptFriendRequest = 3,
    DeclineFriendRequest = 4,
    RemoveFriend = 5,
    Block = 6,
    Unblock = 7
}
