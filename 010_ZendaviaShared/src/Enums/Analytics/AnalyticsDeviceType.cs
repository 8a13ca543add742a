/*
 * Lists device kinds, carried in JSON by member name; an unset zero value reads as Unknown.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Enums.Analytics;

[JsonConverter(typeof(JsonStringEnumConverter<AnalyticsDeviceType>))]
public enum AnalyticsDeviceType
{
	Unknown = 0,
	Console,
	Desktop,
	Mobile,
	Tablet,
	Television,
	Wearable
}
