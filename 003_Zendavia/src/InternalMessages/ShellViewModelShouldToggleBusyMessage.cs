/*
 * Busy-state message whose Value is the new flag, tagged with its sender.
 */
namespace Zendavia.InternalMessages;

public sealed class ShellViewModelShouldToggleBusyMessage(
    object sender,
    bool isBusy
) : CommunityToolkit.Mvvm.Messaging.Messages.ValueChangedMessage<bool>(isBusy)
{
    public readonly object Sender = sender;
}
