/*
 * Source of a library game listing; Unknown is 3, not the zero default.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Domain.Enums;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum LibraryGameListingSource
{
    Detected = 1,
    Claimed = 2,
    Unknown = 3
}
