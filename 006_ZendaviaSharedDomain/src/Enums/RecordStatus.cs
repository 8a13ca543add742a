/*
 * Record status with a byte underlying type; Active is 0, so an unset value is Active.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Domain.Enums;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum RecordStatus : byte
{
    Active = 0,

    Deleted = 1,

    AdminOnly = 2
}
