/*
 * Friends-list change message; the payload names the relationship action and a user id, which is
 * Guid.Empty when omitted.
 */
using CommunityToolkit.Mvvm.Messaging.Messages;
using Zendavia.Shared.Domain.Enums;

namespace Zendavia.InternalMessages.ViewModelMessages;

public sealed record FriendsListChangedPayload(RelationshipActionType Action, Guid UserId = default);

public class FriendsListHasChangedMessage(FriendsListChangedPayload value) : ValueChangedMessage<FriendsListChangedPayload>(value);
