/*
 * Message carrying the user's new Role as its Value.
 */
using CommunityToolkit.Mvvm.Messaging.Messages;
using Zendavia.Shared.Enums;

namespace Zendavia.InternalMessages.StateMessages;

public class UserRoleChangedMessage(Role role) : ValueChangedMessage<Role>(role);
