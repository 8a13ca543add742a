/*
 * Contract for tracking windows by their long identifier, with a current and a main window.
 * Snapshot returns an ImmutableArray, so callers can iterate it while the registry changes.
 */
using System.Collections.Immutable;

namespace Zendavia.Windowing;

public interface IWindowRegistry<TWindow>
    where TWindow : class, IWindowHandle
{
    TWindow? Current { get; }
    TWindow? Main { get; }

    void Register(TWindow window);
    bool Unregister(long identifier);
    void SetCurrent(TWindow window);

    ImmutableArray<TWindow> Snapshot();
    bool TryGet(long identifier, out TWindow? window);
}
