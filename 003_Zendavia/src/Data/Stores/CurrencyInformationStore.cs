using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Zendavia.Models;

namespace Zendavia.Data.Stores;

public static class CurrencyInformationStore
{
    public static readonly Dictionary<long, string> CountryCurrencies = new()
    {
        { 1L, "USD" },
        { 2L, "CAD" },
        { 3L, "JPY" },
    };

    public static readonly Dictionary<string, CurrencyInformation> CurrencyInformations = new()
    {
        {
            "USD",
            new CurrencyInformation
            {
                CurrencyIso = "USD",
                DecimalPlaces = 2,
                MinimumChargeAmount = 50,
                MinimumIncrement = 1,
            }
        },
        {
            "CAD",
            new CurrencyInformation
            {
                CurrencyIso = "CAD",
                DecimalPlaces = 2,
                MinimumChargeAmount = 50,
                MinimumIncrement = 1,
            }
        },
        {
            "JPY",
            new CurrencyInformation
            {
                CurrencyIso = "JPY",
                DecimalPlaces = 0,
                MinimumChargeAmount = 50,
                MinimumIncrement = 1,
            }
        },
    };

    /// <summary>
    /// Maps each ISO currency code to the first specific culture whose region uses it, so parsing
    /// and formatting follow a real locale's symbols and separators.
    /// </summary>
    private static readonly Dictionary<string, CultureInfo> ISOCurrenciesToACultureMap = CultureInfo
        .GetCultures(CultureTypes.SpecificCultures)
        .Select(c => new
        {
            c,
            ISOCurrencySymbol = new RegionInfo(c.Name).ISOCurrencySymbol,
        })
        .GroupBy(x => x.ISOCurrencySymbol)
        .ToDictionary(g => g.Key, g => g.First().c, StringComparer.OrdinalIgnoreCase);

    public static decimal? ApplySave(long countryId, string rawPriceInput)
    {
        if (CountryCurrencies.TryGetValue(countryId, out string? currencyCode)
            && CurrencyInformations.TryGetValue(currencyCode, out CurrencyInformation? currencyInformation))
        {
            decimal? parsedPrice = ParseCurrency(rawPriceInput, currencyCode);
            if (parsedPrice.HasValue)
            {
                // Converts the typed major-unit price into stored minor units, e.g. "12.34" in USD
                // with two decimal places becomes 1234, while JPY with zero places stays
                // unchanged.
                decimal storageMultiplier = (decimal)Math.Pow(10, currencyInformation.DecimalPlaces);
                parsedPrice *= storageMultiplier;

                // The minimum is compared in minor units, so for USD anything under 50 (0.50) is
                // rejected.
                if (parsedPrice < currencyInformation.MinimumChargeAmount)
                {
                    return null; // Below the minimum charge amount.
                }

                // Rounds down to a multiple of the minimum increment, then floors away any
                // fraction left from input with more decimals than the currency allows, e.g.
                // 1234.5 becomes 1234.
                decimal remainder = parsedPrice.Value % (decimal)currencyInformation.MinimumIncrement;
                // Round this bc we can't possibly represent parsedPrice correctly.
                return Math.Floor(parsedPrice.Value - remainder);
            }
        }

        // Unknown countries, unknown currencies and unparseable input all give null.
        return null;
    }

    /// <summary>
    /// Parses a formatted currency string and returns the raw decimal value.
    /// </summary>
    /// <param name="amount">The string representation of the currency amount.</param>
    /// <param name="currencyCode">The ISO currency code (e.g., "USD").</param>
    private static decimal? ParseCurrency(string amount, string currencyCode)
    {
        // The culture for the currency is tried first so local symbols and separators are
        // accepted; the invariant culture is the fallback.
        if (ISOCurrenciesToACultureMap.TryGetValue(currencyCode, out CultureInfo? culture)
         && decimal.TryParse(amount, NumberStyles.Currency, culture, out decimal result))
        {
            return result;
        }

        if (decimal.TryParse(amount, NumberStyles.Currency, CultureInfo.InvariantCulture, out decimal fallback))
        {
            return fallback;
        }

        return null; // Unparseable input yields no value rather than an arbitrary number.
    }

    /// <summary>
    /// Formats a price value based on the currency settings for a given country.
    /// </summary>
    /// <param name="countryId">The ID of the country, used to determine the currency.</param>
    /// <param name="price">The price value to format.</param>
    /// <returns>A formatted price string according to the applicable currency.</returns>
    public static string ApplyCurrencyInformation(long countryId, decimal price)
    {
        if (CountryCurrencies.TryGetValue(countryId, out string? currencyCode)
            && CurrencyInformations.TryGetValue(currencyCode, out CurrencyInformation? currencyInformation))
        {
            // Reverses the storage multiplier, e.g. a stored 1234 in USD is shown as 12.34 in that
            // currency's culture format.
            return (price / (decimal)Math.Pow(10, currencyInformation.DecimalPlaces))
                .FormatCurrency(currencyCode);
        }

        // Countries without a known currency get a dollar sign and the raw value with two
        // decimals, with no division by a multiplier.
        return "$" + price.ToString("F2", CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Extension method for formatting a decimal value as a currency string.
    /// </summary>
    /// <param name="amount">The amount to format.</param>
    /// <param name="currencyCode">The ISO currency code to use for formatting.</param>
    private static string FormatCurrency(this decimal amount, string currencyCode)
    {
        if (ISOCurrenciesToACultureMap.TryGetValue(currencyCode, out CultureInfo? culture))
        {
            return string.Format(culture, "{0:C}", amount);
        }
        // Without a matching culture the amount is shown with two decimals and no currency symbol,
        // using the current culture's separator.
        return amount.ToString("0.00");
    }
}
