/*
 * Sellable kinds spaced by 10, from Game at 10 to KreatorSubscriptionTier at 70; the default 0
 * matches none.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Enums;

/// <example>
/// 0
/// </example>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum SellableType
{
    Game = 10,
    GameCurrencyOption = 20,
    GameDlc = 30,
    GameEvent = 40,
    GameItem = 50,
    GameSubscriptionOption = 60,
    KreatorSubscriptionTier = 70,
}
