/*
 * Names the product types, records per-type purchase rules along with the entitlement each type
 * grants, and answers whether a type string is valid or is a subscription. The valid set and the
 * rule table differ: TerminalItem is valid but has no ProductInfo entry, and Version has an entry
 * but is not valid.
 */
using System.Collections.Generic;
using System.Linq;

namespace Zendavia.Shared.Constants;

public static class ProductTypes
{
    public const string Game = "Game";
    public const string GameCurrencyOption = "GameCurrencyOption";
    public const string GameDlc = "GameDlc";
    public const string GameEvent = "GameEvent";
    public const string GameItem = "GameItem";
    public const string GameSubscriptionOption = "GameSubscriptionOption";
    public const string Version = "Version";
    public const string KreatorSubscriptionTier = "KreatorSubscriptionTier";
    public const string TerminalItem = "TerminalItem";

    public static readonly HashSet<string> ValidProductTypes =
    [
        Game,
        GameDlc,
        GameEvent,
        GameItem,
        GameCurrencyOption,
        GameSubscriptionOption,
        KreatorSubscriptionTier,
        TerminalItem
    ];

    /// <summary>
    /// Holds the same two types whose ProductInfo entry sets IsSubscription; keep the two in step
    /// when adding a subscription type.
    /// </summary>
    private static readonly IReadOnlyList<string> _subscriptionProductTypes =
    [
        GameSubscriptionOption,
        KreatorSubscriptionTier
    ];

    public static readonly Dictionary<string, ProductTypeData> ProductInfo = new()
    {
        { Game, new() { Wishlistable = true, Refundable = true, HasVersioning = true, TargetEntitlement = "Game" } },
        { GameCurrencyOption, new() { Singleton = false, TargetEntitlement = "GameCurrency" } },
        { GameDlc, new() { Refundable = true, TargetEntitlement = "GameDlc" } },
        { GameEvent, new() { TargetEntitlement = "GameEvent" } },
        { GameItem, new() { Singleton = false, TargetEntitlement = "GameItem" } },
        { GameSubscriptionOption, new() { Singleton = false, IsSubscription = true, TargetEntitlement = "GameSubscription" } },
        { KreatorSubscriptionTier, new() { IsSubscription = true, TargetEntitlement = "KreatorSubscriptionTier" } },
        { Version, new() { Singleton = false, TargetEntitlement = "Version" } },
    };

    /// <summary>
    /// An exact, case-sensitive match using the set's default string comparer, so "game" is not
    /// valid.
    /// </summary>
    public static bool ValidProductType(string productType) => ValidProductTypes.Contains(productType);
    
    public static bool IsSubscriptionProduct(string productType) => _subscriptionProductTypes.Contains(productType);
        
    public struct ProductTypeData
    {
        /// <summary>
        /// With this explicit constructor, new() runs the Singleton initializer, so entries default
        /// to true. default(ProductTypeData) skips the initializer and leaves Singleton false.
        /// </summary>
        public ProductTypeData()
        {
        }

        public bool Singleton { get; set; } = true;
        public bool Wishlistable { get; set; }
        public bool Refundable { get; set; }
        public bool IsSubscription { get; set; }
        public bool HasVersioning { get; set; }
        public int MaxUsageTime { get; set; }
        /// <summary>
        /// Marked required, so every object initializer in ProductInfo must set it or compilation
        /// fails.
        /// </summary>
        public required string TargetEntitlement { get; set; }
    }
}
