/*
 * Carries the session state before and after a change to subscribers of a change event; either
 * value may be null.
 */
using Zendavia.Services.Auth;

namespace Zendavia.Stores;

public sealed class SessionStateChangedEventArgs : EventArgs
{
    public SessionStateChangedEventArgs(ClientSessionState? previous, ClientSessionState? current)
    {
        Previous = previous;
        Current = current;
    }

    public ClientSessionState? Previous { get; }
    public ClientSessionState? Current { get; }
}
