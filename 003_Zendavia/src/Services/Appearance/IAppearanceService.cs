/*
 * Holds the active skin and exposes its common name and avatar background image. It looks up theme
 * resources by key and applies appearance to an app shell, in a baseline or a regular form.
 */
using Zendavia.Models;
using Zendavia.Shells.Abstractions;

namespace Zendavia.Services.Appearance;

public interface IAppearanceService
{
    SolrelioSkin ActiveSkin { get; set; }
    string ActiveSkinAvatarBackgroundImage { get; }
    string ActiveSkinCommonName { get; }

    /// <summary>
    /// Uses the try pattern, returning false instead of a value when the key is not found.
    /// </summary>
    bool TryGetThemeResource(string key, out object value);

    void SetBaselineShellAppearance(AppShellBase appShell);
    void SetShellAppearance(AppShellBase appShell);
}
