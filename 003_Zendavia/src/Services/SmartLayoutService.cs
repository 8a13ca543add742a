/*
 * Routes requests to show or clear popover items to SmartAbsoluteLayout instances registered under
 * numeric keys. Layouts are held by weak references, so registering a layout does not keep it
 * alive. A lookup that finds no entry, or finds a collected target, drops that key. The key lookup
 * runs on the calling thread, while each change to a layout is posted to the main thread through
 * the dispatcher and runs later.
 */
using Zendavia.Controls;
using LormeDor.Core.Services;

namespace Zendavia.Services;

public sealed record SmartPlacementOptions(
    IReadOnlyList<SmartLayoutPlacement> PreferredOrder,
    Thickness Margin,
    Point Offset,
    bool ConstrainToLayoutBounds
)
{
    /// <summary>
    /// Returns a new options instance on each access. The preferred order lists Center first, then
    /// the four sides, then the four corners, with a 4-unit margin, no offset and placement kept
    /// inside the layout bounds.
    /// </summary>
    public static SmartPlacementOptions Default => new SmartPlacementOptions([
        SmartLayoutPlacement.Center,
        SmartLayoutPlacement.Down,
        SmartLayoutPlacement.Up,
        SmartLayoutPlacement.Right,
        SmartLayoutPlacement.Left,
        SmartLayoutPlacement.DownRight,
        SmartLayoutPlacement.DownLeft,
        SmartLayoutPlacement.UpRight,
        SmartLayoutPlacement.UpLeft
    ], new Thickness(4), new Point(0, 0), true
    );
}

public sealed class SmartLayoutService(IMainThreadDispatcher mainThreadDispatcher) : ISmartLayoutService
{
    private readonly IMainThreadDispatcher _mainThreadDispatcher = mainThreadDispatcher;
    private readonly Dictionary<long, WeakReference<SmartAbsoluteLayout>> _layouts = [];

    public void RegisterLayout(long key, SmartAbsoluteLayout layout)
    {
        // Registering an existing key replaces its reference.
        _layouts[key] = new WeakReference<SmartAbsoluteLayout>(layout);
    }

    public void RequestShow(long key, SmartLayoutItem popover, Point anchor, SmartPlacementOptions? options = null)
    {
        // Throws at once on the caller's thread if the key is unknown or collected; the item is
        // only added later on the main thread, with the default options when none are given.
        if (!TryGetLiveLayout(key, out SmartAbsoluteLayout? layout))
        {
            throw new InvalidOperationException($"Layout '{key}' has not been registered or has been collected.");
        }

        _mainThreadDispatcher.BeginInvokeOnMainThread(() =>
        {
            layout.AddSmartItem(popover, anchor, options ?? SmartPlacementOptions.Default);
        });
    }

    public void Clear(long key)
    {
        if (TryGetLiveLayout(key, out SmartAbsoluteLayout? layout))
        {
            _mainThreadDispatcher.BeginInvokeOnMainThread(layout.Clear);
        }
    }

    public void ClearAll()
    {
        // Iterates over a snapshot of the entries; collected entries are skipped but stay in the
        // dictionary.
        foreach (KeyValuePair<long, WeakReference<SmartAbsoluteLayout>> entry in _layouts.ToList())
        {
            if (entry.Value.TryGetTarget(out SmartAbsoluteLayout? layout))
            {
                _mainThreadDispatcher.BeginInvokeOnMainThread(layout.Clear);
            }
        }
    }

    private bool TryGetLiveLayout(long key, out SmartAbsoluteLayout? layout)
    {
        layout = null;

        if (_layouts.TryGetValue(key, out WeakReference<SmartAbsoluteLayout>? weakLayout) &&
            weakLayout.TryGetTarget(out SmartAbsoluteLayout? target))
        {
            layout = target;
            return true;
        }

        // Reached both for unknown keys and for collected layouts; removing an absent key is a
        // no-op.
        _layouts.Remove(key);
        return false;
    }
}
