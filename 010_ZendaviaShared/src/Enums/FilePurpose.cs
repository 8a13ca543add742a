/*
 * File purposes with fixed values 1 to 10. The explicit numbers keep each value stable if members
 * are reordered, and 0 matches none.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Enums;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum FilePurpose
{
    MiscUnknown = 1,
    ZendaviaAppSkin = 2,
    OrganizationMedia = 3,
    SocialPostMedia = 4,
    UserProfileImage = 5,
    GameMedia = 6,
    PremadeAiPrompt = 7,
    ParentalRating = 8,
    ProductBuild = 9,
    BugReportLog = 10
}
