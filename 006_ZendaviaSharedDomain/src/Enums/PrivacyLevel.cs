/*
 * Privacy levels 100, 200 and 300 rising from Private to Public, so numeric comparison orders
 * them.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Domain.Enums;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum PrivacyLevel
{
    Private = 100,
    FriendsOnly = 200,
    Public = 300
}
