/*
 * Lists operating systems, carried in JSON by member name; the default zero value is Unknown.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Enums.Analytics;

[JsonConverter(typeof(JsonStringEnumConverter<AnalyticsOperatingSystem>))]
public enum AnalyticsOperatingSystem
{
	Unknown = 0,
	Android,
	iOS,
	Linux,
	MacOS,
	Windows
}
