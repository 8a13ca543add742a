/*
 * Contract for holding the latest client session state, replaced through Observe or Reset, with
 * changes reported through Changed.
 */
using Zendavia.Services.Auth;
using System;

namespace Zendavia.Stores;

public interface ISessionStateStore
{
    ClientSessionState Current { get; }

    void Observe(ClientSessionState state);
    void Reset();

    event EventHandler<SessionStateChangedEventArgs>? Changed;
}
