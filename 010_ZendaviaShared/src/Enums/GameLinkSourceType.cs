/*
 * Link source kinds: Storefront is 1, so Community is 2 and Marketing is 3.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Enums;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum GameLinkSourceType
{
    Storefront = 1,
    Community,
    Marketing
}
