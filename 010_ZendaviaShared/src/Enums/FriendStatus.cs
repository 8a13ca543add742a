/*
 * Requested is value 0, so a default-initialized value reads as Requested, not Default.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Enums;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum FriendStatus
{
    Requested,
    Accepted,
    Blocked,
    Default,
    IncomingRequest,
    All
}
