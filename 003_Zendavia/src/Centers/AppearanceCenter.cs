using Zendavia.Models;
using Zendavia.Services.Appearance;

namespace Zendavia.Centers;

/// <summary>
/// Static access point for display appearance. Services that need the full surface inject
/// <see cref="IAppearanceService"/> directly; this class forwards to the connected instance.
/// </summary>
public static class AppearanceCenter
{
    private static IAppearanceService? _appearanceService;

    /// <summary>
    /// The last call wins; before any call every lookup returns false or null.
    /// </summary>
    public static void Connect(IAppearanceService appearanceService)
    {
        _appearanceService = appearanceService;
    }

    /// <summary>
    /// Theme-resource lookup. Forwards to the underlying <see cref="IAppearanceService"/>; returns
    /// <c>false</c> when no service has been connected yet or the key isn't found.
    /// </summary>
    public static bool TryGetThemeResource(string key, out object? value)
    {
        value = null;
        // value is pre-set to null so the out parameter holds null when no service is connected.
        return _appearanceService?.TryGetThemeResource(key, out value) ?? false;
    }

    /// <summary>
    /// Currently active <see cref="SolrelioSkin"/>. Null when no service has been connected yet.
    /// </summary>
    public static SolrelioSkin? ActiveSkin => _appearanceService?.ActiveSkin;
}
