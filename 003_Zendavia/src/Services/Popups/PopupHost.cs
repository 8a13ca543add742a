using Zendavia.Windowing;

namespace Zendavia.Services.Popups;

/// <summary>
/// Identifies the shell a popup should be presented in. Resolved lazily against an <see cref="IWindowRegistry{TWindow}"/> so the
/// same value can target the active, main, or a specific window.
/// </summary>
public readonly record struct PopupHost
{
    /// <summary>The window the user is currently interacting with.</summary>
    public static PopupHost Active => new(HostKind.Active, 0);

    /// <summary>The one authoritative main window. Use for overlays that should appear on whichever window is main.</summary>
    public static PopupHost Main => new(HostKind.MainWindow, 0);

    /// <summary>A specific window by its <see cref="IWindowHandle.Identifier"/>.</summary>
    public static PopupHost Window(long identifier) => new(HostKind.SpecificWindow, identifier);

    /// <summary>Resolves this host against a registry; yields no window when a specific identifier is unknown.</summary>
    public TWindow? Resolve<TWindow>(IWindowRegistry<TWindow> registry) where TWindow : class, IWindowHandle
        => _kind switch
        {
            // Main and Current come from the registry and may be null when no such window exists.
            HostKind.MainWindow => registry.Main,
            HostKind.SpecificWindow => registry.TryGet(_identifier, out var found) ? found : default(TWindow),
            _ => registry.Current
        };

    public override string ToString()
        => _kind switch
        {
            HostKind.MainWindow => "Main",
            HostKind.SpecificWindow => $"Window({_identifier})",
            _ => "Active"
        };

    /// <summary>
    /// Active is the first member and so the default, so default(PopupHost) resolves to the current
    /// window and prints as "Active".
    /// </summary>
    private enum HostKind
    {
        Active,
        MainWindow,
        SpecificWindow
    }

    private readonly HostKind _kind;
    private readonly long _identifier;

    /// <summary>
    /// Private, so a value can only be built through Active, Main or Window.
    /// </summary>
    private PopupHost(HostKind kind, long identifier)
    {
        _kind = kind;
        _identifier = identifier;
    }
}
