/*
 * Win32 helpers that act on one process-wide window handle, which is set elsewhere through Hwnd:
 * they set a 16×16 icon loaded from a file, bring the window forward, or minimize and hide it.
 */
namespace Zendavia;

using PInvoke;

public static class WindowExtensions
{
    public static nint Hwnd { get; set; }

    public static void SetIcon(string iconFilename)
    {
        // Until Hwnd is set, the icon is not loaded at all.
        if (Hwnd == IntPtr.Zero)
            return;

        var icon = User32.LoadImage(
            IntPtr.Zero,
            iconFilename.AsSpan(),
            User32.ImageType.IMAGE_ICON,
            16,
            16,
            User32.LoadImageFlags.LR_LOADFROMFILE);

        User32.SendMessage(Hwnd, User32.WindowMessage.WM_SETICON, (nint)0, icon);
    }

    public static void BringToFront()
    {
        User32.ShowWindow(Hwnd, User32.WindowShowStyle.SW_SHOW);
        User32.ShowWindow(Hwnd, User32.WindowShowStyle.SW_RESTORE);
        User32.SetForegroundWindow(Hwnd);
    }

    public static void MinimizeToTray()
    {
        // Hiding after minimizing leaves the window minimized, which is why BringToFront restores
        // it after showing it.
        User32.ShowWindow(Hwnd, User32.WindowShowStyle.SW_MINIMIZE);
        User32.ShowWindow(Hwnd, User32.WindowShowStyle.SW_HIDE);
    }
}
