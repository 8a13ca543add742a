using Zendavia.Services.Auth;

namespace Zendavia.Stores;

public sealed class SessionStateStore : ISessionStateStore
{
    // Held only across the read-and-assign, never across event dispatch.
    private readonly Lock _gate = new();

    // Dispatch order. When two observers race, a delivery holding an older sequence
    // number is dropped instead of overwriting the newer state that already reached
    // subscribers.
    private readonly Lock _notifyGate = new();
    private ClientSessionState? _current;
    private long _sequence;
    private long _lastNotified;

    public ClientSessionState? Current
    {
        get { lock (_gate) return _current; }
    }

    public event EventHandler<SessionStateChangedEventArgs>? Changed;

    public void Observe(ClientSessionState state)
    {
        long sequence;
        ClientSessionState? previous;
        lock (_gate)
        {
            // Observing the state already held raises nothing and leaves the sequence unchanged.
            if (_current == state) return;

            previous = _current;
            _current = state;
            // Numbered inside _gate, so sequence order matches the order the states were recorded.
            _sequence = sequence = _sequence + 1;
        }

        // Raised outside _gate so a subscriber never holds up another observer
        // still waiting to record its state.
        lock (_notifyGate)
        {
            if (sequence <= _lastNotified) return;

            _lastNotified = sequence;
            Changed?.Invoke(this, new SessionStateChangedEventArgs(previous, state));
        }
    }

    /// <summary>
    /// Clears the state without raising Changed or moving the sequence, so the next Observe reports
    /// null as its previous state.
    /// </summary>
    public void Reset()
    {
        lock (_gate) _current = null;
    }
}
