/*
 * How a partner app launches: embedded page, external page or custom.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Domain.Enums;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum PartnerAppLaunchType
{
    EmbeddedWebpage = 1,
    ExternalWebpage = 2,
    Custom = 3
}
