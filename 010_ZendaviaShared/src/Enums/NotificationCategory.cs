/*
 * Notification categories Friend (0) and Account (1), written as names.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Enums;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum NotificationCategory
{
    Friend,
    Account
}
