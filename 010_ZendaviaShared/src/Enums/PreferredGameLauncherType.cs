/*
 * Preferred launcher, either Library (1) or Streaming (2); the value 0 matches neither.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Enums;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum PreferredGameLauncherType
{
    Library = 1,
    Streaming = 2
}
