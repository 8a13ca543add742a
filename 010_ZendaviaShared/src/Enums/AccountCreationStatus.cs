/*
 * Creation stages, written to JSON by name. Values step by 100, and the default 0 matches none of
 * them.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Enums;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum AccountCreationStatus
{
    Requested = 100,
    EmailConfirmed = 200,
    Cancelled = 300,
    Expired = 400,
    Completed = 500,
}
