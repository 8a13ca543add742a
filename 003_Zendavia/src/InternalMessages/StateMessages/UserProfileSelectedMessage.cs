/*
 * Message whose Value is the selected profile id, or null.
 */
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace Zendavia.InternalMessages.StateMessages;

public class UserProfileSelectedMessage(Guid? profileId) : ValueChangedMessage<Guid?>(profileId);
