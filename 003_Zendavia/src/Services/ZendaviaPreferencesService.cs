/*
 * Presents app settings as typed properties over the injected preferences store. Each getter reads
 * the key named after its property, with a fixed default, and each setter writes the value
 * straight back. Renaming a property therefore changes its key and leaves the old stored value
 * unread.
 */
using LormeDor.Core.Services;
using System;

namespace Zendavia.Services;

public class ZendaviaPreferencesService : IZendaviaPreferences
{
    /// <summary>
    /// The main window defaults to 1280 by 720 when no size has been saved, and the Kollection
    /// window to 525 by 540.
    /// </summary>
    private const double MAIN_APP_DEFAULT_HEIGHT = 720d;
    private const double MAIN_APP_DEFAULT_WIDTH = 1280d;
    private const double KOLLECTION_DEFAULT_HEIGHT = 540d;
    private const double KOLLECTION_DEFAULT_WIDTH = 525d;

    private readonly IPreferencesService _preferences;

    public ZendaviaPreferencesService(IPreferencesService preferences)
    {
        _preferences = preferences;
    }

    public string ActiveSkin
    {
        get => _preferences.Get(nameof(ActiveSkin), "kai");
        set => _preferences.Set(nameof(ActiveSkin), value);
    }

    public double WindowHeight
    {
        get => _preferences.Get(nameof(WindowHeight), MAIN_APP_DEFAULT_HEIGHT);
        set => _preferences.Set(nameof(WindowHeight), value);
    }

    public double WindowWidth
    {
        get => _preferences.Get(nameof(WindowWidth), MAIN_APP_DEFAULT_WIDTH);
        set => _preferences.Set(nameof(WindowWidth), value);
    }

    public double WindowX
    {
        // Positions default to NaN, so a coordinate that was never saved differs from a saved 0.
        get => _preferences.Get(nameof(WindowX), double.NaN);
        set => _preferences.Set(nameof(WindowX), value);
    }

    public double WindowY
    {
        get => _preferences.Get(nameof(WindowY), double.NaN);
        set => _preferences.Set(nameof(WindowY), value);
    }

    public double KollectionHeight
    {
        get => _preferences.Get(nameof(KollectionHeight), KOLLECTION_DEFAULT_HEIGHT);
        set => _preferences.Set(nameof(KollectionHeight), value);
    }

    public double KollectionWidth
    {
        get => _preferences.Get(nameof(KollectionWidth), KOLLECTION_DEFAULT_WIDTH);
        set => _preferences.Set(nameof(KollectionWidth), value);
    }

    public double KollectionX
    {
        get => _preferences.Get(nameof(KollectionX), double.NaN);
        set => _preferences.Set(nameof(KollectionX), value);
    }

    public double KollectionY
    {
        get => _preferences.Get(nameof(KollectionY), double.NaN);
        set => _preferences.Set(nameof(KollectionY), value);
    }

    public Shared.Enums.Role SavedRole
    {
        // Stored as the enum name; unknown or unparsable text falls back to None.
        get
        {
            var stored = _preferences.Get(nameof(SavedRole), Shared.Enums.Role.None.ToString());
            // Enum.TryParse also accepts numeric text, so a stored number parses even if it names
            // no defined role.
            return Enum.TryParse(stored, out Shared.Enums.Role role) ? role : Shared.Enums.Role.None;
        }
        set => _preferences.Set(nameof(SavedRole), value.ToString());
    }

    public long SavedLanguageId
    {
        // Language id and language code are stored under separate keys and are not kept in step
        // here. Their defaults are 1 and "en".
        get => _preferences.Get(nameof(SavedLanguageId), 1L);
        set => _preferences.Set(nameof(SavedLanguageId), value);
    }

    public string SavedLanguageCode
    {
        get => _preferences.Get(nameof(SavedLanguageCode), "en");
        set => _preferences.Set(nameof(SavedLanguageCode), value);
    }

    public string InstallFolderPreference
    {
        get => _preferences.Get(nameof(InstallFolderPreference), string.Empty);
        // A null install folder is stored as an empty string, which matches the getter's default.
        set => _preferences.Set(nameof(InstallFolderPreference), value ?? string.Empty);
    }

    public string SavedDetailSource
    {
        get => _preferences.Get(nameof(SavedDetailSource), string.Empty);
        // Unlike the install folder, this setter passes null on to the store unchanged.
        set => _preferences.Set(nameof(SavedDetailSource), value);
    }

    public bool ControllerNavigationIsMuted
    {
        // Controller navigation starts unmuted when nothing is stored.
        get => _preferences.Get(nameof(ControllerNavigationIsMuted), false);
        set => _preferences.Set(nameof(ControllerNavigationIsMuted), value);
    }

    public double ControllerNavigationVolume
    {
        // Volume defaults to 1 and is stored as given, with no clamping here.
        get => _preferences.Get(nameof(ControllerNavigationVolume), 1d);
        set => _preferences.Set(nameof(ControllerNavigationVolume), value);
    }

    public string DefaultControllerType
    {
        // Controller type is free text that defaults to "XBOX", and nothing here checks it against
        // a list.
        get => _preferences.Get(nameof(DefaultControllerType), "XBOX");
        set => _preferences.Set(nameof(DefaultControllerType), value);
    }
}
