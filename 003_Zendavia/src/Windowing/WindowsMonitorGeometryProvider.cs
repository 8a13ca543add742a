using System.Runtime.InteropServices;
using Microsoft.UI.Windowing;
using Windows.Graphics;

namespace Zendavia.Windowing;

/// <summary>
/// Reads the monitors from the display areas, with each one's scale from the monitor DPI.
/// </summary>
public static class WindowsMonitorGeometryProvider
{
    public static IReadOnlyList<WindowMonitorGeometry> GetMonitors()
        => DisplayArea.FindAll()
            .Select(display => new WindowMonitorGeometry(display.WorkArea, GetDensityForBounds(display.WorkArea), display.IsPrimary))
            .ToList();

    /// <summary>
    /// Scale of the monitor nearest the centre of the bounds, as DPI over 96; 1 when no monitor is
    /// found or the query fails.
    /// </summary>
    public static double GetDensityForBounds(RectInt32 bounds)
    {
        var monitor = MonitorFromPoint(
            new POINT { X = bounds.X + bounds.Width / 2, Y = bounds.Y + bounds.Height / 2 },
            MONITOR_DEFAULTTONEAREST);

        if (monitor == IntPtr.Zero || GetDpiForMonitor(monitor, 0, out uint dpiX, out _) != 0)
            return 1;

        return dpiX / 96.0;
    }

    private const uint MONITOR_DEFAULTTONEAREST = 2;

    private struct POINT
    {
        public int X;
        public int Y;
    }

    [DllImport("user32.dll")]
    private static extern nint MonitorFromPoint(POINT pt, uint dwFlags);

    [DllImport("shcore.dll")]
    private static extern int GetDpiForMonitor(nint monitor, int dpiType, out uint dpiX, out uint dpiY);
}
