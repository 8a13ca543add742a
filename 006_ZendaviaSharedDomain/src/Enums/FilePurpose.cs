using System.Text.Json.Serialization;



namespace Zendavia.Shared.Domain.Enums;

/// <summary>
/// What a file is for, and where it may be stored.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum FilePurpose
{
    #region members

    /// <summary>MiscUnknown. Stored 1.</summary>
    MiscUnknown = 1,

    /// <summary>ZendaviaAppSkin. Stored 2.</summary>
    ZendaviaAppSkin = 2,

    /// <summary>OrganizationMedia. Stored 3.</summary>
    OrganizationMedia = 3,

    /// <summary>SocialPostMedia. Stored 4.</summary>
    SocialPostMedia = 4,

    /// <summary>UserProfileImage. Stored 5.</summary>
    UserProfileImage = 5,

    /// <summary>GameMedia. Stored 6.</summary>
    GameMedia = 6,

    /// <summary>PremadeAiPrompt. Stored 7.</summary>
    PremadeAiPrompt = 7,

    /// <summary>ParentalRating. Stored 8.</summary>
    ParentalRating = 8,

    /// <summary>ProductBuild. Stored 9.</summary>
    ProductBuild = 9,

    /// <summary>BugReportLog. Stored 10.</summary>
    BugReportLog = 10,

    /// <summary>SpecialEventBanner. Stored 11.</summary>
    SpecialEventBanner = 11,

    #endregion
}
