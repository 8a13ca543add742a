namespace Zendavia.Windowing;

/// <summary>
/// Operations over every registered window: closing, cycling the foreground and saving geometry.
/// </summary>
public static class WindowRegistryOperations
{
    /// <summary>
    /// Closes every window but the main one; works on a snapshot, since each close unregisters.
    /// </summary>
    public static void CloseAllExceptMain(IWindowRegistry<ZendaviaWindow> registry)
    {
        var application = Application.Current;
        if (application is null)
            return;

        foreach (var window in registry.Snapshot())
        {
            if (!window.IsMainWindow)
                application.CloseWindow(window);
        }
    }

    /// <summary>
    /// Brings the next window (or the previous one, when forward is false) after the current one to
    /// the foreground, in identifier order and wrapping round. False when there is no other window.
    /// </summary>
    public static bool Rotate(IWindowRegistry<ZendaviaWindow> registry, bool forward = true)
    {
        var windows = registry.Snapshot().OrderBy(window => window.Identifier).ToList();
        if (windows.Count < 2)
            return false;

        var current = registry.Current;
        var index = current is null ? -1 : windows.FindIndex(window => window.Identifier == current.Identifier);
        var next = forward
            ? (index + 1) % windows.Count
            : (index <= 0 ? windows.Count - 1 : index - 1);

        var target = windows[next];
        registry.SetCurrent(target);
        target.SetAsForeground();
        return true;
    }

    /// <summary>
    /// Saves the geometry of each window whose kind keeps it.
    /// </summary>
    public static void SaveSnapshots(IWindowRegistry<ZendaviaWindow> registry)
    {
        foreach (var window in registry.Snapshot())
        {
            if (window.ApplyWindowSnapshots)
                window.SaveSnapshot();
        }
    }
}
