using LormeDor.Core.Services;
using Microsoft.Extensions.DependencyInjection;

namespace Zendavia.Utilities;

/// <summary>
/// Static access to the app's <see cref="IZendaviaPreferences"/>, for code the container does not
/// build (static helpers and initializers). Reads and writes go to the registered instance.
/// </summary>
public static class ZendaviaPreferences
{
    private static IZendaviaPreferences Preferences
        => (IPlatformApplication.Current?.Services
            ?? throw new InvalidOperationException("The app's services are not available yet."))
            .GetRequiredService<IZendaviaPreferences>();

    public static double KollectionHeight => Preferences.KollectionHeight;
    public static double KollectionWidth => Preferences.KollectionWidth;
    public static double KollectionX => Preferences.KollectionX;
    public static double KollectionY => Preferences.KollectionY;

    public static string InstallFolderPreference
    {
        get => Preferences.InstallFolderPreference;
        set => Preferences.InstallFolderPreference = value;
    }

    public static string DefaultControllerType
    {
        get => Preferences.DefaultControllerType;
        set => Preferences.DefaultControllerType = value;
    }

    public static string SavedDetailSource
    {
        get => Preferences.SavedDetailSource;
        set => Preferences.SavedDetailSource = value;
    }
}
