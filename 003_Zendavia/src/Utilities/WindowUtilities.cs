using System.Runtime.InteropServices;
using Microsoft.UI.Windowing;
using Zendavia.Windowing;

namespace Zendavia.Utilities;

/// <summary>
/// Window placement and focus helpers over the native display and window.
/// </summary>
public static class WindowUtilities
{
    /// <summary>
    /// Top-left corner, in device-independent units, that centres a window of the given size in the
    /// primary display's work area.
    /// </summary>
    public static (double X, double Y) GetCenteredWindowCoords(double height, double width)
    {
        var work = DisplayArea.Primary.WorkArea;
        var density = WindowsMonitorGeometryProvider.GetDensityForBounds(work);
        var x = work.X / density + (work.Width / density - width) / 2;
        var y = work.Y / density + (work.Height / density - height) / 2;
        return (x, y);
    }

    /// <summary>
    /// True when the window's native window is the foreground window; false without a native
    /// window.
    /// </summary>
    public static bool IsWindowFocused(ZendaviaWindow window)
    {
        if (window.Handler?.PlatformView is not MauiWinUIWindow nativeWindow)
            return false;

        return GetForegroundWindow() == nativeWindow.WindowHandle;
    }

    [DllImport("user32.dll")]
    private static extern nint GetForegroundWindow();
}
