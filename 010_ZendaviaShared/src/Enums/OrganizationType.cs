/*
 * Organization relation kinds Owned and Admin, written to JSON by name.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Enums;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum OrganizationType
{
    Owned,
    Admin
}
