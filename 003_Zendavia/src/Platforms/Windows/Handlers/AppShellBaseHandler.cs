using SimpleToolkit.SimpleShell.Handlers;

namespace Zendavia.Platforms.Windows.Handlers;

/// <summary>
/// Empty subclass of SimpleShellHandler; it adds no behavior of its own.
/// </summary>
public class AppShellBaseHandler : SimpleShellHandler;
