/*
 * Prompt kinds Plain, Daily and Image, numbered 1 to 3; the default 0 matches none.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Enums;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum PremadeAiPromptType
{
    Plain = 1,
    Daily = 2,
    Image = 3
}
