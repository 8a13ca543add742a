/*
 * Roles numbered 0 to 6; None is last at 6, while Gamer is the default 0.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Enums;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum Role
{
    Gamer,
    SuperDeveloper,
    Developer,
    SuperKreator,
    Kreator,
    Admin,
    None
}
