/*
 * Two filter kinds, written to JSON as member names rather than numbers.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Enums;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum AdminLibraryFilterType
{
    Library,
    GeForceNOW,
}
