/*
 * Premade AI prompt kinds, plain, daily or image, written to JSON by name.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Domain.Enums;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum PremadeAiPromptType
{
    Plain = 1,
    Daily = 2,
    Image = 3
}
