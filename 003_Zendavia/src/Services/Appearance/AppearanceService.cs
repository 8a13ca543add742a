/*
 * Chooses the style dictionaries an app shell uses and answers theme lookups from code.
 * SetShellAppearance rebuilds a shell's merged dictionaries in a fixed order: a fresh baseline,
 * then the active skin for admins on listed shells, then per-shell style types, then an
 * organization's light theme. Skin names pass through ResolveSkinResourceKey, so unknown names or
 * non-desktop runs fall back to kai. Every assignment to ActiveSkin persists the skin name to
 * preferences.
 */
using LormeDor.Core.Services;

using Microsoft.Maui.Controls;

using Zendavia.Extensions;
using Zendavia.Models;
using Zendavia.Resources.Styles;
using Zendavia.ShellViewModels.Abstractions;
using Zendavia.ShellViewModels.Organizations;
using Zendavia.Shells.Abstractions;
using Zendavia.Shared.Enums;
using Zendavia.StateManagement;

namespace Zendavia.Services.Appearance;

public sealed class AppearanceService : IAppearanceService
{
    /// <summary>
    /// Shell identifiers that may receive a skin; ShouldApplySkin also requires an admin role.
    /// </summary>
    private static readonly HashSet<long> _shouldApplySkin = [-1L,
        -2L,
        -3L];

    /// <summary>
    /// Key = <see cref="ShellViewModelBase.Identifier"/>.
    /// </summary>
    private static readonly Dictionary<long, List<Type>> _perShellResources=new() {
        { -1001L,
            [typeof(GeForceNOWStyles)]
        },
    };

    /// <summary>
    /// These are factories, so every GetSkinResources call builds a new dictionary; kai maps to
    /// SolrelioStyles, which the baseline already merges.
    /// </summary>
    private static readonly Dictionary<string, Func<ResourceDictionary>> _skins = new() {
        { "kai", () => new SolrelioStyles() },
        { "fiona", () => new FionaStyles() },
        { "ixmelia", () => new IxmeliaStyles() },
        { "axel", () => new AxelStyles() },
        { "luna", () => new LunaStyles() },
        { "spookai", () => new HalloweenStyles() },
        { "frostikai", () => new ChristmasStyles() },
    };

    /// <summary>
    /// Empty entries return the same empty string that an unknown name gets in
    /// GetSkinAvatarBackgroundImage.
    /// </summary>
    private static readonly Dictionary<string, string> _skinsBackground = new()
    {
        { "kai", "" },
        { "fiona", "fiona_avatar_background.png" },
        { "ixmelia", "ixmelia_avatar_background.png" },
        { "axel", "axel_avatar_background.png" },
        { "luna", "luna_avatar_background.png" },
        { "spookai", "" },
        { "frostikai", "" }
    };

    /// <summary>
    /// GetSkinAiGifLength multiplies these by 1000; skins missing here, such as spookai, yield 0.
    /// </summary>
    private static readonly Dictionary<string, double> _skinsAiGifLengths = new()
    {
        { "kai", 6.68d },
        { "fiona", 7.7d },
        { "ixmelia", 6.68d },
        { "axel", 6d },
        { "luna", 6.68d }
    };

    private readonly IZendaviaPreferences _preferences;
    private readonly IUserSession _userSession;

    private SolrelioSkin _activeSkin;

    public AppearanceService(IUserSession userSession, IZendaviaPreferences preferences)
    {
        _userSession = userSession;
        _preferences = preferences;

        // Assigns the field directly and bypasses the setter, so only Name is set, no kai icons
        // are filled in and nothing is written back to preferences.
        _activeSkin = new SolrelioSkin { Name = preferences.ActiveSkin! };
    }

    /// <summary>
    /// Caches resolved skin dictionaries, one per skin key.
    /// </summary>
    private Dictionary<string, ResourceDictionary>? _themeSkinCache;

    public bool TryGetThemeResource(string key, out object value)
    {
        // Because -1 is in _shouldApplySkin, this reduces to an admin-role check on the current
        // account.
        ResourceDictionary? skin = ShouldApplySkin(-1) ? GetCachedSkinResources() : null;
        return TryGetThemeResource(skin, _themeBaseline.Value, key, out value);
    }

    /// <summary>
    /// Resolution order: skin → baseline.
    /// Pass <paramref name="skin"/> = null for the baseline-only path.
    /// </summary>
    public static bool TryGetThemeResource(ResourceDictionary? skin,
        ResourceDictionary baseline,
        string key,
        out object value)
    {
        // A null skin makes this test false and falls through to the baseline; a key present in
        // both dictionaries returns the skin's value.
        if (skin?.TryGetValue(key, out var skinValue) == true)
        {
            value = skinValue;
            return true;
        }

        if (baseline.TryGetValue(key, out var baseValue))
        {
            value = baseValue;
            return true;
        }

        value = default!;
        return false;
    }

    private ResourceDictionary GetCachedSkinResources()
    {
        // Entries are keyed by resolved key, so different names that resolve to kai share one
        // cached dictionary.
        var key = ResolveSkinResourceKey(ActiveSkin.Name);
        // Built on first lookup and never evicted, so each resolved skin is built at most once per
        // service.
        _themeSkinCache ??= [];
        if (!_themeSkinCache.TryGetValue(key, out var dictionary))
        {
            dictionary = GetSkinResources(key);
            _themeSkinCache[key] = dictionary;
        }
        return dictionary;
    }

    public SolrelioSkin ActiveSkin
    {
        get => _activeSkin;
        set
        {
            if (value is null)
            {
                // Null resets to the default kai skin with its icons, so the name written to
                // preferences is never null on this path.
                _activeSkin = new() { Name = "kai", Icon = "kai_icon.png", IconActive = "kai_icon_active.png" };
            }
            else
            {
                _activeSkin = value;

                // A kai skin that is passed in has its icon paths overwritten on the caller's own
                // object.
                if (value.Name == "kai")
                {
                    value.Icon = "kai_icon.png";
                    value.IconActive = "kai_icon_active.png";
                }
            }

            _preferences.ActiveSkin = _activeSkin.Name;
        }
    }
    public string ActiveSkinAvatarBackgroundImage => GetSkinAvatarBackgroundImage(ActiveSkin.Name);
    public string ActiveSkinCommonName => ActiveSkin.CommonName;

    public bool ShouldApplySkin(long identifier)
    {
        return _userSession.CurrentAccountRole?.Role == Role.Admin && _shouldApplySkin.Contains(identifier);
    }

    public bool ShouldApplyOrganizationTheme(long identifier)
    {
        // Only positive identifiers qualify; zero and the negative skin identifiers are excluded.
        return identifier > 0;
    }

    public void SetBaselineShellAppearance(AppShellBase appShell)
    {
        // Clearing first means repeated calls rebuild the dictionaries rather than stack them.
        appShell.Resources.MergedDictionaries.Clear();
        appShell.Resources.MergedDictionaries.Add(CreateBaselineStyleResources());
    }

    public void SetShellAppearance(AppShellBase appShell)
    {
        ShellViewModelBase viewModel = appShell.ViewModel;

        // The baseline is added first, so the skin, per-shell and organization dictionaries added
        // later take precedence for matching keys in MAUI's merged-dictionary lookup.
        SetBaselineShellAppearance(appShell);

        if (ShouldApplySkin(viewModel.Identifier))
        {
            // Builds a fresh skin dictionary for this shell instead of using _themeSkinCache.
            appShell.Resources.MergedDictionaries.Add(GetSkinResources(ActiveSkin.Name));
        }

        if (_perShellResources.TryGetValue(viewModel.Identifier, out List<Type>? resourceTypes))
        {
            foreach (Type resourceType in resourceTypes)
            {
                // Types that don't produce a ResourceDictionary are skipped without notice.
                if (Activator.CreateInstance(resourceType) is ResourceDictionary dictionary)
                {
                    appShell.Resources.MergedDictionaries.Add(dictionary);
                }
            }
        }

        if (ShouldApplyOrganizationTheme(viewModel.Identifier))
        {
            // An organization theme needs both a ShellViewModel and a StoreOrganization; any other
            // view model or organization type gets no theme.
            if (viewModel is ShellViewModel shellViewModel
                && shellViewModel.Organization is Models.Stores.StoreOrganization organization)
            {
                IEnumerable<OrganizationAppTheme>? appThemes = organization.OrganizationAppThemes;

                if (appThemes is not null)
                {
                    // First is light theme
                    OrganizationAppTheme? theme = appThemes.FirstOrDefault(theme => theme.AppThemeType == AppThemeType.Light);

                    if (theme != null)
                    {
                        appShell.Resources.MergedDictionaries.Add(theme.AsResourceDictionary());
                        // Raised only after the dictionary is merged, so handlers already see the
                        // organization resources in place.
                        appShell.InvokeAppThemeChanged(theme);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Resolves an account skin name to the <see cref="GetSkinResources"/> key. Unknown names
    /// fall back to <c>kai</c> so late/null profile hydration never leaves resources empty.
    /// </summary>
    public static string ResolveSkinResourceKey(string? skinName)
    {
        // Example: luna on desktop returns luna; luna off desktop, null, or an unknown name
        // returns kai.
        if (!string.IsNullOrEmpty(skinName) && App.IsOnDesktop && _skins.ContainsKey(skinName))
        {
            return skinName;
        }

        return "kai";
    }

    public ResourceDictionary GetSkinResources(string skinName)
    {
        var key = ResolveSkinResourceKey(skinName);
        // The resolved key is always a _skins key, so this lookup can't miss.
        return _skins[key]();
    }

    public double GetSkinAiGifLength(string skinName)
    {
        if (string.IsNullOrEmpty(skinName))
        {
            return 0;
        }

        if (_skinsAiGifLengths.TryGetValue(skinName, out double length))
        {
            // Example: fiona stores 7.7, so this returns 7700.
            return length * 1000;
        }

        return 0;
    }

    private static string GetSkinAvatarBackgroundImage(string skinName)
    {
        if (string.IsNullOrEmpty(skinName))
        {
            return string.Empty;
        }

        if (_skinsBackground.TryGetValue(skinName, out string? backgroundImage))
        {
            return backgroundImage;
        }

        return string.Empty;
    }

    private static ResourceDictionary CreateBaselineStyleResources()
    {
        // Each call builds a new instance, so every shell gets its own baseline.
        return new ResourceDictionary
        {
            MergedDictionaries =
            {
                new Resources.Styles.Styles(),
                new Resources.Styles.Colors(),
                new Resources.Styles.Typography(),
                new SolrelioStyles(),
                new Resources.Styles.FocusableStyles(),
            }
        };
    }

    /// <summary>
    /// Static and lazy, so every service instance shares one baseline for TryGetThemeResource,
    /// separate from the per-shell copies.
    /// </summary>
    private static readonly Lazy<ResourceDictionary> _themeBaseline = new(CreateBaselineStyleResources);
}
