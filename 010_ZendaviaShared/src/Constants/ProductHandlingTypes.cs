/*
 * Holds a fixed lookup table from a product type name to the features and rules that apply to that
 * type, with one value struct describing each entry. Callers index HandlingInfo by the type string
 * and read the flags. An absent key makes the indexer throw KeyNotFoundException, so TryGetValue
 * is the way to probe for a type. Three entries point through CategoryType at other keys in the
 * same table, so each category entry must exist alongside the type that names it.
 */
using System.Collections.Generic;

namespace Zendavia.Shared.Constants;

public static class ProductHandlingTypes
{
    /// <summary>
    /// Each of the ten entries sets HasPricings and HasSales to true. The entries with
    /// MustHaveCategory true are GameCurrencyOption, GameItem and GameSubscriptionOption, and these
    /// are exactly the ones with a non-null CategoryType. Each category they name (GameCurrency,
    /// GameItemCategory, GameSubscription) is itself an entry here with HasToggles and
    /// MustHaveParent true, so a new categorised type needs both halves.
    /// </summary>
    public static readonly Dictionary<string, ProductHandlingTypeData> HandlingInfo = new()
    {
        {
            "Game",
            new()
            {
                HasAmounts = false, HasGamingPlayerModes = true, HasGamingGenres = true, HasCriticalDates = false, HasMedia = true,
                HasSales = true, HasPricings = true, HasToggles = false, MustHaveParent = false,
                MustHaveCategory = false, CategoryType = null
            }
        },
        {
            "GameCurrencyOption",
            new() {
                HasAmounts = true, HasCriticalDates = false, HasGamingGenres = false, HasGamingPlayerModes = false,
                HasMedia = false, HasPricings = true, HasSales = true, HasToggles = false,
                MustHaveParent = true, MustHaveCategory = true, CategoryType = "GameCurrency"
            }
        },
        {
            "GameDlc",
            new() { 
                HasAmounts = false, HasCriticalDates = false, HasGamingGenres = false, HasGamingPlayerModes = false,
                HasMedia = true, HasPricings = true, HasSales = true, HasToggles = false,
                MustHaveParent = true, MustHaveCategory = false, CategoryType = null
            }
        },
        {
            "GameEvent",
            new()
            {
                HasAmounts = false, HasCriticalDates = true, HasGamingGenres = false, HasGamingPlayerModes = false,
                HasMedia = true, HasPricings = true, HasSales = true, HasToggles = false,
                MustHaveParent = true, MustHaveCategory = false, CategoryType = null
            }
        },
        {
            "GameItem",
            new() {
                HasAmounts = false, HasCriticalDates = false, HasGamingGenres = false, HasGamingPlayerModes = false,
                HasMedia = false, HasPricings = true, HasSales = true, HasToggles = false,
                MustHaveParent = true, MustHaveCategory = true, CategoryType = "GameItemCategory"
            }
        },
        {
            "GameSubscriptionOption",
            new() {
                HasAmounts = true, HasCriticalDates = false, HasGamingGenres = false, HasGamingPlayerModes = false,
                HasMedia = true, HasPricings = true, HasSales = true, HasToggles = false,
                MustHaveParent = true, MustHaveCategory = true, CategoryType = "GameSubscription"
            }
        },
        {
            "KreatorSubscriptionTier",
            new() {
                HasAmounts = false, HasCriticalDates = false, HasGamingGenres = false, HasGamingPlayerModes = false,
                HasMedia = false, HasPricings = true, HasSales = true, HasToggles = true,
                MustHaveParent = false, MustHaveCategory = false, CategoryType = null
            }
        },
        {
            "GameCurrency",
            new() {
                HasAmounts = false, HasCriticalDates = false, HasGamingGenres = false, HasGamingPlayerModes = false,
                HasMedia = false, HasPricings = true, HasSales = true, HasToggles = true,
                MustHaveParent = true, MustHaveCategory = false, CategoryType = null
            }
        },
        {
            "GameItemCategory",
            new() {
                HasAmounts = false, HasCriticalDates = false, HasGamingGenres = false, HasGamingPlayerModes = false,
                HasMedia = false, HasPricings = true, HasSales = true, HasToggles = true,
                MustHaveParent = true, MustHaveCategory = false, CategoryType = null
            }
        },
        {
            "GameSubscription",
            new() {
                HasAmounts = false, HasCriticalDates = true, HasGamingGenres = false, HasGamingPlayerModes = false,
                HasMedia = false, HasPricings = true, HasSales = true, HasToggles = true,
                MustHaveParent = true, MustHaveCategory = false, CategoryType = null
            }
        }
    };

    /// <summary>
    /// Because this is a struct, each read from HandlingInfo yields a copy. Setting a property on
    /// that copy does not change the stored table; replace the whole dictionary value instead.
    /// </summary>
    public struct ProductHandlingTypeData
    {
        public bool HasAmounts { get; set; }
        public bool HasCriticalDates { get; set; }
        public bool HasGamingGenres { get; set; }
        public bool HasGamingPlayerModes { get; set; }
        public bool HasMedia { get; set; }
        public bool HasPricings { get; set; }
        public bool HasSales { get; set; }
        public bool HasToggles { get; set; }
        /// <summary>
        /// True for every entry except Game and KreatorSubscriptionTier.
        /// </summary>
        public bool MustHaveParent { get; set; }
        public bool MustHaveCategory { get; set; }
        /// <summary>
        /// Names the HandlingInfo key of the entry that acts as this type's category. It is null
        /// for every entry whose MustHaveCategory is false.
        /// </summary>
        public string? CategoryType { get; set; }
    }
}
