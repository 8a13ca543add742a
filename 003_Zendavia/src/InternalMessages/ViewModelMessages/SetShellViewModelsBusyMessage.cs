/*
 * Message whose Value is the busy state to set.
 */
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace Zendavia.InternalMessages.ViewModelMessages;

public class SetShellViewModelsBusyMessage(bool busyState) : ValueChangedMessage<bool>(busyState);
