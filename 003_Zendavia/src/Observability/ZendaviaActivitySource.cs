using System.Diagnostics;

namespace Zendavia.Observability;

/// <summary>
/// Provides the shared activity source for the application.
/// </summary>
internal static class ZendaviaActivitySource
{
    /// <summary>
    /// Listeners subscribe by this source name, so renaming it breaks existing trace collection.
    /// </summary>
    public static readonly ActivitySource Source = new("Zendavia.Desktop");
}
