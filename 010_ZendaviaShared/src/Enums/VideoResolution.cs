/*
 * Lists video resolutions numbered upward from zero, so _240p is the default; JSON carries member
 * names such as "_240p".
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Enums;

[JsonConverter(typeof(JsonStringEnumConverter<VideoResolution>))]
public enum VideoResolution
{
	_240p,
	_360p,
	_480p,
	_720p,
	_1080p,
	_1440p,
	_2160p
}
