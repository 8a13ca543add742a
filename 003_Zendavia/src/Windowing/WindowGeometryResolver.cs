using Windows.Graphics;

namespace Zendavia.Windowing;

/// <summary>
/// Physical bounds and final state a window is placed with.
/// </summary>
public readonly record struct WindowGeometry(RectInt32 Bounds, bool IsMaximized, bool IsFullScreen);

/// <summary>
/// Works out where a window opens: from its saved snapshot when that still fits a monitor,
/// otherwise at its initial size centred on the primary monitor.
/// </summary>
public static class WindowGeometryResolver
{
    public static WindowGeometry Resolve(
        WindowSnapshot? snapshot,
        IReadOnlyList<WindowMonitorGeometry> monitors,
        double initialWidth,
        double initialHeight)
    {
        if (snapshot is { Width: > 0, Height: > 0 }
            && double.IsFinite(snapshot.X) && double.IsFinite(snapshot.Y)
            && double.IsFinite(snapshot.Width) && double.IsFinite(snapshot.Height))
        {
            var saved = new RectInt32(snapshot.PhysicalX, snapshot.PhysicalY, snapshot.PhysicalWidth, snapshot.PhysicalHeight);
            var monitor = monitors.FirstOrDefault(candidate => Contains(candidate.WorkArea, Centre(saved)));
            if (monitor is not null)
            {
                // The monitor's scale may have changed since the save; the device-independent
                // size is kept and the physical size follows the new scale.
                var bounds = Math.Abs(monitor.Density - snapshot.SourceDensity) < 0.001
                    ? saved
                    : new RectInt32(
                        (int)Math.Round(snapshot.X * monitor.Density),
                        (int)Math.Round(snapshot.Y * monitor.Density),
                        (int)Math.Round(snapshot.Width * monitor.Density),
                        (int)Math.Round(snapshot.Height * monitor.Density));

                return new WindowGeometry(FitInto(bounds, monitor.WorkArea), snapshot.IsMaximized, snapshot.IsFullScreen);
            }
        }

        var target = monitors.FirstOrDefault(candidate => candidate.IsPrimary) ?? monitors.FirstOrDefault();
        var density = target?.Density ?? 1;
        var width = (int)Math.Round(initialWidth * density);
        var height = (int)Math.Round(initialHeight * density);

        if (target is null)
            return new WindowGeometry(new RectInt32(0, 0, width, height), false, false);

        var work = target.WorkArea;
        width = Math.Min(width, work.Width);
        height = Math.Min(height, work.Height);
        return new WindowGeometry(
            new RectInt32(work.X + (work.Width - width) / 2, work.Y + (work.Height - height) / 2, width, height),
            false,
            false);
    }

    private static (int X, int Y) Centre(RectInt32 bounds) => (bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2);

    private static bool Contains(RectInt32 area, (int X, int Y) point)
        => point.X >= area.X && point.X < area.X + area.Width && point.Y >= area.Y && point.Y < area.Y + area.Height;

    /// <summary>
    /// Caps the size to the work area and moves the bounds inside it.
    /// </summary>
    private static RectInt32 FitInto(RectInt32 bounds, RectInt32 work)
    {
        var width = Math.Min(bounds.Width, work.Width);
        var height = Math.Min(bounds.Height, work.Height);
        var x = Math.Clamp(bounds.X, work.X, work.X + work.Width - width);
        var y = Math.Clamp(bounds.Y, work.Y, work.Y + work.Height - height);
        return new RectInt32(x, y, width, height);
    }
}
