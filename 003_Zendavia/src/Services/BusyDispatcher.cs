/*
 * Turns a busy flag into a SetShellViewModelsBusyMessage broadcast on the messenger, so callers
 * need no reference to the shell view models.
 */
using CommunityToolkit.Mvvm.Messaging;
using Zendavia.InternalMessages.ViewModelMessages;
using Zendavia.Mvvm;

namespace Zendavia.Services;

internal sealed class BusyDispatcher : IBusyDispatcher
{
    private readonly IMessenger _messenger;
    public BusyDispatcher(IMessenger messenger) => _messenger = messenger;
    public void SetBusy(bool isBusy)
        => _messenger.Send(new SetShellViewModelsBusyMessage(isBusy));
}
