/*
 * Company roles: Developer is 1 and Publisher is 2; the value 0 matches neither.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Enums;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum GameCompanyType
{
    Developer = 1,
    Publisher = 2
}
