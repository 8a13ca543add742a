/*
 * Notification grouping, friend or account, read and written in JSON as name strings.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Enums;
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum NotificationCategory
{
    Friend,
    Account
}
