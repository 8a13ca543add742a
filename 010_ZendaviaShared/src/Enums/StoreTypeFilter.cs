using System.Text.Json.Serialization;

namespace Zendavia.Shared.Enums;

/// <summary>
/// Store listing filters numbered 0 to 5, with None as the default value.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum StoreTypeFilter
{
    None,
    TopSellers,
    MostPlayed,
    NewReleases,
    PreReleases,
    UpcomingReleases,
}
