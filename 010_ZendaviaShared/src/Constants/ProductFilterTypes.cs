namespace Zendavia.Shared.Constants;

/// <summary>
///   Access filter identifiers and display keys for client-side product controls.
/// </summary>
public class ProductFilterTypes
{
    /// <summary>
    ///   Installed access filter identifier.
    /// </summary>
    public const long InstalledId = 1;

    /// <summary>
    ///   Streamable access filter identifier.
    /// </summary>
    public const long StreamableId = 2;

    /// <summary>
    ///   Hidden access filter identifier.
    /// </summary>
    public const long HiddenId = 3;

    /// <summary>
    ///   Favorite access filter identifier.
    /// </summary>
    public const long FavoriteId = 4;

    /// <summary>
    ///   Display name for the installed filter.
    /// </summary>
    public const string InstalledDisplayName = "Common.Popup.Installed";

    /// <summary>
    ///   Display name for the streamable filter.
    /// </summary>
    public const string StreamableDisplayName = "Common.Popup.Streamable";

    /// <summary>
    ///   Display name for the hidden filter.
    /// </summary>
    public const string HiddenDisplayName = "Common.Popup.Hidden";

    /// <summary>
    ///   Display name for the favorite filter.
    /// </summary>
    public const string FavoriteDisplayName = "UserPages.Library.Favorite";

    /// <summary>
    ///   Display name for the genre filter.
    /// </summary>
    public const string Genre = "Common.Popup.Genre";

    /// <summary>
    ///   Display name for the subscription filter.
    /// </summary>
    public const string Subscription = "Common.Popup.Subscription";

    /// <summary>
    ///   Display name for the platform filter.
    /// </summary>
    public const string Platform = "Common.Popup.Platform";

    /// <summary>
    ///   Display name for the view mode filter.
    /// </summary>
    public const string View = "Common.Popup.View";
}
