using Zendavia.Resources.Strings;
using System.Globalization;

namespace Zendavia.Utilities;

public static class AppCulture
{
    private static CultureInfo? _current;

    /// <summary>
    /// Falls back to the thread's current culture until Set is called.
    /// </summary>
    public static CultureInfo Current => _current ?? CultureInfo.CurrentCulture;

    /// <summary>
    /// The explicitly set culture, or <see langword="null"/> if no culture has been set via <see cref="Set"/>.
    /// Use this for UI components (e.g. culture pickers) to guard against double-setting the culture.
    /// </summary>
    public static CultureInfo? Explicit => _current;

    public static void Set(CultureInfo culture)
    {
        _current = culture;
        // This also drives resource lookups, so Strings texts follow the chosen culture.
        Strings.Culture = culture;
    }
}
