namespace LormeDor.Input.Sources.Mouse;

/// <summary>
/// Enumeration of Mouse buttons that may be used as input.
/// </summary>
public enum MouseButton {
    /// <summary>
    /// A Mouse button thumb back to 4.
    /// </summary>
    XButton1,

    /// <summary>
    /// A Mouse button thumb forward to 5.
    /// </summary>
    XButton2
}
