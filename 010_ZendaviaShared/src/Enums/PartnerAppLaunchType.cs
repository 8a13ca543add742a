/*
 * Launch kinds numbered 1 to 3; the value 0 matches none of them.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Enums;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum PartnerAppLaunchType
{
    EmbeddedWebpage = 1,
    ExternalWebpage = 2,
    Custom = 3
}
