/*
 * Describes window geometry for each ZendaviaWindowType: initial size, minimum and maximum size,
 * and an optional initial position, which ZendaviaWindow copies onto its MAUI Window properties.
 * GetForType is the entry point. For Unknown, unlisted values, SecondaryApp and Friends it hands
 * back shared static instances. For Bootstrap, Registration, Deletion, MainApp and Kollection it
 * builds a fresh instance on each call, because their positions are computed at call time or read
 * from saved preferences. Instances cannot change after construction: every geometry property is
 * init-only, and WindowType is set only by the constructors.
 */
using Zendavia.Utilities;

namespace Zendavia.Windowing;

/// <summary>
/// Bootstrap, registration and friends windows have equal default, minimum and maximum values,
/// which pins them to one size (600 by 720 and 400 by 600). The main app and Kollection windows
/// have an infinite maximum, so only their lower limits apply.
/// </summary>
public class WindowConfiguration
{
    // Bootstrapping Configuration
    public const double BOOTSTRAP_DEFAULT_HEIGHT = 720;
    public const double BOOTSTRAP_MAX_HEIGHT = 720;
    public const double BOOTSTRAP_MIN_HEIGHT = 720;

    public const double BOOTSTRAP_DEFAULT_WIDTH = 600;
    public const double BOOTSTRAP_MAX_WIDTH = 600;
    public const double BOOTSTRAP_MIN_WIDTH = 600;

    // Registration Configuration
    public const double REGISTRATION_DEFAULT_HEIGHT = 720;
    public const double REGISTRATION_MAX_HEIGHT = 720;
    public const double REGISTRATION_MIN_HEIGHT = 720;

    public const double REGISTRATION_DEFAULT_WIDTH = 600;
    public const double REGISTRATION_MAX_WIDTH = 600;
    public const double REGISTRATION_MIN_WIDTH = 600;

    // Main App Configuration
    public const double MAIN_APP_DEFAULT_HEIGHT = 720;
    /// <summary>
    /// Positive infinity means no upper limit, so the main window can only grow beyond 1280 by 720.
    /// </summary>
    public const double MAIN_APP_MAX_HEIGHT = double.PositiveInfinity;
    public const double MAIN_APP_MIN_HEIGHT = 720;

    public const double MAIN_APP_DEFAULT_WIDTH = 1280;
    public const double MAIN_APP_MAX_WIDTH = double.PositiveInfinity;
    public const double MAIN_APP_MIN_WIDTH = 1280;

    // Friends List
    public const double FRIENDS_DEFAULT_HEIGHT = 600;
    public const double FRIENDS_MAX_HEIGHT = 600;
    public const double FRIENDS_MIN_HEIGHT = 600;

    public const double FRIENDS_DEFAULT_WIDTH = 400;
    public const double FRIENDS_MAX_WIDTH = 400;
    public const double FRIENDS_MIN_WIDTH = 400;

    // Kollection (Library)
    public const double KOLLECTION_DEFAULT_HEIGHT = 540;
    /// <summary>
    /// Kollection opens at 525 by 540, can shrink to 210 by 280 and has no upper limit.
    /// </summary>
    public const double KOLLECTION_MAX_HEIGHT = double.PositiveInfinity;
    public const double KOLLECTION_MIN_HEIGHT = 280;

    public const double KOLLECTION_DEFAULT_WIDTH = 525;
    public const double KOLLECTION_MAX_WIDTH = double.PositiveInfinity;
    public const double KOLLECTION_MIN_WIDTH = 210;

    /// <summary>
    /// No properties are set here, so this instance keeps the defaults: NaN initial size and
    /// position, zero minimum and infinite maximum. GetForType also returns it for any enum value
    /// it does not list.
    /// </summary>
    private static readonly WindowConfiguration _unknownConfig = new(ZendaviaWindowType.Unknown);

    /// <summary>
    /// This single instance is returned for every SecondaryApp request. It copies the main app
    /// limits but sets no X or Y, so its position stays NaN.
    /// </summary>
    private static readonly WindowConfiguration _secondaryAppConfig = new(ZendaviaWindowType.SecondaryApp)
    {
        InitialHeight = MAIN_APP_DEFAULT_HEIGHT,
        MaximumHeight = MAIN_APP_MAX_HEIGHT,
        MinimumHeight = MAIN_APP_MIN_HEIGHT,

        InitialWidth = MAIN_APP_DEFAULT_WIDTH,
        MaximumWidth = MAIN_APP_MAX_WIDTH,
        MinimumWidth = MAIN_APP_MIN_WIDTH,

    };

    private static readonly WindowConfiguration _friendsConfig = new(ZendaviaWindowType.Friends)
    {

        InitialHeight = FRIENDS_DEFAULT_HEIGHT,
        MaximumHeight = FRIENDS_MAX_HEIGHT,
        MinimumHeight = FRIENDS_MIN_HEIGHT,

        InitialWidth = FRIENDS_DEFAULT_WIDTH,
        MaximumWidth = FRIENDS_MAX_WIDTH,
        MinimumWidth = FRIENDS_MIN_WIDTH,

    };

    private static readonly WindowConfiguration _kollectionConfig = new(ZendaviaWindowType.Kollection)
    {

        InitialHeight = KOLLECTION_DEFAULT_HEIGHT,
        MaximumHeight = KOLLECTION_MAX_HEIGHT,
        MinimumHeight = KOLLECTION_MIN_HEIGHT,

        InitialWidth = KOLLECTION_DEFAULT_WIDTH,
        MaximumWidth = KOLLECTION_MAX_WIDTH,
        MinimumWidth = KOLLECTION_MIN_WIDTH,

    };

    /// <summary>
    /// These initializers apply whenever a builder omits a value: NaN initial size and infinite
    /// maximum.
    /// </summary>
    public double InitialHeight { get; init; } = double.NaN;
    public double MaximumHeight { get; init; } = double.PositiveInfinity;

    public double InitialWidth { get; init; } = double.NaN;
    public double MaximumWidth { get; init; } = double.PositiveInfinity;

    /// <summary>
    /// X and Y are set only by the bootstrap, registration and Kollection builders, so every other
    /// configuration leaves them NaN.
    /// </summary>
    public double X { get; init; } = double.NaN;
    public double Y { get; init; } = double.NaN;

    /// <summary>
    /// The public constructor always yields Unknown. Only the private constructor, used by the
    /// static fields and the builders, can choose another type.
    /// </summary>
    public WindowConfiguration()
    {
        WindowType = ZendaviaWindowType.Unknown;
    }

    private WindowConfiguration(ZendaviaWindowType windowType)
    {
        WindowType = windowType;
    }

    public ZendaviaWindowType WindowType { get; private set; }

    /// <summary>
    /// Unlike the other geometry properties, these have no initializer, so a configuration that
    /// does not set them has a minimum of 0.
    /// </summary>
    public double MinimumHeight { get; init; }
    public double MinimumWidth { get; init; }

    /// <summary>
    /// Deletion goes through GetRegistrationConfig, so the object returned for it reports
    /// WindowType Registration rather than Deletion.
    /// </summary>
    public static WindowConfiguration GetForType(ZendaviaWindowType windowType)
    {
        return windowType switch
        {
            ZendaviaWindowType.Unknown      => _unknownConfig,
            ZendaviaWindowType.Bootstrap    => GetBootstrapConfig(),
            ZendaviaWindowType.Registration => GetRegistrationConfig(),
            ZendaviaWindowType.Deletion     => GetRegistrationConfig(),      // shares registration dimensions
            ZendaviaWindowType.MainApp      => GetMainAppConfig(),
            ZendaviaWindowType.SecondaryApp => _secondaryAppConfig,
            ZendaviaWindowType.Friends      => _friendsConfig,
            ZendaviaWindowType.Kollection   => GetKollectionConfig(),
            _                            => _unknownConfig,
        };
    }

    // Configuration getter methods
    static WindowConfiguration GetBootstrapConfig()
    {
        var height = BOOTSTRAP_DEFAULT_HEIGHT;
        var width = BOOTSTRAP_DEFAULT_WIDTH;
        // The position is recomputed on each call from the fixed 720 by 600 size, using
        // WindowUtilities.GetCenteredWindowCoords.
        var (x, y) = WindowUtilities.GetCenteredWindowCoords(height, width);
        return new WindowConfiguration(ZendaviaWindowType.Bootstrap)
        {
            InitialHeight = height,
            MaximumHeight = BOOTSTRAP_MAX_HEIGHT,
            MinimumHeight = BOOTSTRAP_MIN_HEIGHT,

            InitialWidth = width,
            MaximumWidth = BOOTSTRAP_MAX_WIDTH,
            MinimumWidth = BOOTSTRAP_MIN_WIDTH,

            X = x,
            Y = y


        };
    }

    static WindowConfiguration GetRegistrationConfig()
    {
        var height = REGISTRATION_DEFAULT_HEIGHT;
        var width = REGISTRATION_DEFAULT_WIDTH;
        var (x, y) = WindowUtilities.GetCenteredWindowCoords(height, width);
        return new WindowConfiguration(ZendaviaWindowType.Registration)
        {
            InitialHeight = height,
            MaximumHeight = REGISTRATION_MAX_HEIGHT,
            MinimumHeight = REGISTRATION_MIN_HEIGHT,

            InitialWidth = width,
            MaximumWidth = REGISTRATION_MAX_WIDTH,
            MinimumWidth = REGISTRATION_MIN_WIDTH,

            X = x,
            Y = y

        };
    }

    /// <summary>
    /// Reads the saved Kollection size and position on every call. A saved size that is not finite
    /// falls back to the default, and a finite one is raised to the minimum if smaller. The result
    /// is then checked against the main display.
    /// </summary>
    static WindowConfiguration GetKollectionConfig()
    {
        // Load saved preferences
        var savedHeight = ZendaviaPreferences.KollectionHeight;
        var savedWidth = ZendaviaPreferences.KollectionWidth;
        var savedX = ZendaviaPreferences.KollectionX;
        var savedY = ZendaviaPreferences.KollectionY;

        // Calculate valid dimensions
        var height = double.IsFinite(savedHeight) ? savedHeight : KOLLECTION_DEFAULT_HEIGHT;
        // MoreMath.Clamp gets positive infinity as its upper bound, so only the 280 minimum can
        // change the value. A saved height of 200 becomes 280.
        height = MoreMath.Clamp(height, KOLLECTION_MIN_HEIGHT, double.PositiveInfinity);

        var width = double.IsFinite(savedWidth) ? savedWidth : KOLLECTION_DEFAULT_WIDTH;
        width = MoreMath.Clamp(width, KOLLECTION_MIN_WIDTH, double.PositiveInfinity);

        // Check if it's a valid config
        var x = savedX;
        var y = savedY;

        // The saved X and Y are never adjusted on their own. If they are NaN, below -10 or push
        // the window past the screen edge, the whole saved layout is dropped, including the size,
        // in favour of 525 by 540 with computed coordinates. For example, a saved X of 900 with
        // width 525 on a 1280-wide screen gives a right edge of 1425, which exceeds 1290.
        if (!IsValidConfiguration(x, y, height, width))
        {
            // revert to defaults
            height = KOLLECTION_DEFAULT_HEIGHT;
            width = KOLLECTION_DEFAULT_WIDTH;

            var (centerX, centerY) = WindowUtilities.GetCenteredWindowCoords(height, width);
            x = centerX;
            y = centerY;
        }

        return new WindowConfiguration(ZendaviaWindowType.Kollection)
        {
            InitialHeight = height,
            MaximumHeight = KOLLECTION_MAX_HEIGHT,
            MinimumHeight = KOLLECTION_MIN_HEIGHT,

            InitialWidth = width,
            MaximumWidth = KOLLECTION_MAX_WIDTH,
            MinimumWidth = KOLLECTION_MIN_WIDTH,

            X = x,
            Y = y
        };
    }

    /// <summary>
    /// No X or Y is set, so both stay NaN.
    /// </summary>
    static WindowConfiguration GetMainAppConfig()
    {
        var height = MAIN_APP_DEFAULT_HEIGHT;
        var width = MAIN_APP_DEFAULT_WIDTH;

        return new WindowConfiguration(ZendaviaWindowType.MainApp)
        {
            InitialHeight = height,
            MaximumHeight = MAIN_APP_MAX_HEIGHT,
            MinimumHeight = MAIN_APP_MIN_HEIGHT,

            InitialWidth = width,
            MaximumWidth = MAIN_APP_MAX_WIDTH,
            MinimumWidth = MAIN_APP_MIN_WIDTH
        };
    }

    /// <summary>
    /// Allows a 10-unit margin on each side. A position of -8 passes, while -11 fails. A right or
    /// bottom edge may reach 10 units past the screen.
    /// </summary>
    private static bool IsValidConfiguration(double x, double y, double height, double width)
    {
        // NaN/infinity check
        if (!double.IsFinite(x) || !double.IsFinite(y) ||
            !double.IsFinite(height) || !double.IsFinite(width))
            return false;

        // Positions more than slightly negative are invalid
        if (x < -10 || y < -10)
            return false;

        // Check if window fits on screen
        var displayInfo = Microsoft.Maui.Devices.DeviceDisplay.Current.MainDisplayInfo;
        // Converts the display size from pixels to device-independent units. A 2560 by 1440
        // display at density 2 gives 1280 by 720.
        var screenHeight = displayInfo.Height / displayInfo.Density;
        var screenWidth = displayInfo.Width / displayInfo.Density;

        var windowRight = x + width;
        var windowBottom = y + height;

        // Window should fit on primary monitor
        if (windowRight > screenWidth + 10 || windowBottom > screenHeight + 10)
            return false;

        return true;
    }

}
