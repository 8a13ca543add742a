namespace Zendavia;

using Microsoft.Maui.Platform;

/// <summary>
/// Mouse-wheel turns from the main window's messages, for pages that scroll themselves
/// (GameDetailsPage hooks them while it is shown). MauiProgram hands each platform message in.
/// </summary>
public static class Message
{
    private const uint WM_MOUSEWHEEL = 0x020A;

    public static event EventHandler? MouseWheelUp;
    public static event EventHandler? MouseWheelDown;

    /// <summary>
    /// The high word of wParam is the turn: positive away from the user (up), negative toward.
    /// </summary>
    public static void OnPlatformMessage(WindowsPlatformMessageEventArgs args)
    {
        if (args.MessageId != WM_MOUSEWHEEL)
            return;

        var delta = (short)((long)args.WParam >> 16);
        (delta > 0 ? MouseWheelUp : MouseWheelDown)?.Invoke(null, EventArgs.Empty);
    }
}
