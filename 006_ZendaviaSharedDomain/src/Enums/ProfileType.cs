/*
 * Profile types from Primary (1) to Admin (5), written to JSON by name.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Domain.Enums;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum ProfileType
{
    Primary = 1,
    Developer = 2,
    Kreator = 3,
    Family = 4,
    Admin = 5
}
