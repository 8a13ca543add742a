/*
 * Logout request message whose Value gives the reason the session ends.
 */
using CommunityToolkit.Mvvm.Messaging.Messages;
using Zendavia.Enums.Users;

namespace Zendavia.InternalMessages.StateMessages;

public class ShouldLogoutMessage(SessionEndReason reason) : ValueChangedMessage<SessionEndReason>(reason);
