/*
 * Cover sizes Normal, Double and Triple; Normal is the default 0, and JSON uses the names.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Enums;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum CoverType
{
    Normal,
    Double,
    Triple,
}
