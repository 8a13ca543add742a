/*
 * Privacy levels spaced by 100, rising from Private at 100 to Public at 300.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Enums;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum PrivacyLevel
{
    Private = 100,
    FriendsOnly = 200,
    Public = 300
}
