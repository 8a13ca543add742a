/*
 * Kind of source behind a game link: storefront, community or marketing.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Domain.Enums;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum GameLinkSourceType
{
    Storefront = 1,
    Community = 2,
    Marketing = 3
}
