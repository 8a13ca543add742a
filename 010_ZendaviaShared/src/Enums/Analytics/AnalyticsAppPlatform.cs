/*
 * Lists app platforms, read and written in JSON by member name, with Unknown as the zero default.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Enums.Analytics;

[JsonConverter(typeof(JsonStringEnumConverter<AnalyticsAppPlatform>))]
public enum AnalyticsAppPlatform
{
	Unknown = 0,
	Desktop,
	Mobile,
	Web
}
