namespace Zendavia.Windowing;

/// <summary>
/// Determines which window types persist normal bounds, maximized/fullscreen state,
/// and monitor DPI. Main/utility windows preserve this state; transient modals do not.
/// </summary>
public static class WindowGeometryPolicy
{
    /// <summary>
    /// True for the windows the user intentionally positions and expects to reopen where
    /// they left them (main, secondary, kollection, friends). False for every type not
    /// listed below.
    /// </summary>
    public static bool PersistsSnapshot(ZendaviaWindowType type) => type is
        ZendaviaWindowType.MainApp or
        ZendaviaWindowType.SecondaryApp or
        ZendaviaWindowType.Friends or
        ZendaviaWindowType.Kollection;
}
