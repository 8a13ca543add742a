using System.Collections.Immutable;

namespace Zendavia.Windowing;

/// <summary>
/// The open windows by identifier. The main window is the one with identifier -1; the current
/// window is the one last activated, or the main window once that one is gone.
/// </summary>
public sealed class WindowRegistry<TWindow> : IWindowRegistry<TWindow>
    where TWindow : class, IWindowHandle
{
    private const long MainIdentifier = -1;

    private readonly Lock _lock = new();
    private readonly Dictionary<long, TWindow> _windows = new();
    private TWindow? _current;

    public TWindow? Current
    {
        get
        {
            lock (_lock)
                return _current ?? _windows.GetValueOrDefault(MainIdentifier);
        }
    }

    public TWindow? Main
    {
        get
        {
            lock (_lock)
                return _windows.GetValueOrDefault(MainIdentifier);
        }
    }

    /// <summary>
    /// A window registered under an identifier already held replaces the one held.
    /// </summary>
    public void Register(TWindow window)
    {
        lock (_lock)
            _windows[window.Identifier] = window;
    }

    public bool Unregister(long identifier)
    {
        lock (_lock)
        {
            if (!_windows.Remove(identifier, out var removed))
                return false;

            if (ReferenceEquals(_current, removed))
                _current = null;

            return true;
        }
    }

    /// <summary>
    /// Only a registered window becomes current.
    /// </summary>
    public void SetCurrent(TWindow window)
    {
        lock (_lock)
        {
            if (_windows.TryGetValue(window.Identifier, out var registered) && ReferenceEquals(registered, window))
                _current = window;
        }
    }

    public ImmutableArray<TWindow> Snapshot()
    {
        lock (_lock)
            return [.. _windows.Values];
    }

    public bool TryGet(long identifier, out TWindow? window)
    {
        lock (_lock)
            return _windows.TryGetValue(identifier, out window);
    }
}
