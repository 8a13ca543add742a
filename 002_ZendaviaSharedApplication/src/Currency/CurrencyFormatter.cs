using System.Collections.Concurrent;
using System.Globalization;
using Zendavia.Shared.Domain.Enums.EntityIds;

namespace Zendavia.Shared.Application.Currency;

/// <summary>
/// Formats minor-unit amounts to culture-aware currency display strings,
/// delegating per-currency metadata to <see cref="CurrencyRegistry"/> and
/// caching <see cref="NumberFormatInfo"/> instances for zero-allocation reuse.
/// </summary>
public sealed class CurrencyFormatter : ICurrencyFormatter
{
    /// <summary>
    /// Formats a minor-unit amount for the specified currency and culture.
    /// </summary>
    /// <param name="minorUnits">
    /// The amount in minor units (e.g., cents). For a USD lunch bill of $45.67,
    /// pass <c>4567</c>. Negative values are supported.
    /// </param>
    /// <param name="currencyId">The identifier of the currency to format.</param>
    /// <param name="culture">The culture used to resolve separators and digit transforms.</param>
    /// <returns>A culture-aware string, e.g. <c>"$45.67"</c> for en-US/USD.</returns>
    public string Format(
        long minorUnits,
        CurrencyId currencyId,
        CultureInfo culture)
    {
        ArgumentNullException.ThrowIfNull(culture);

        // Single registry lookup — minor-unit digit count and symbol together.
        CurrencyInfo currencyInfo = CurrencyRegistry.Get(currencyId);

        // Convert from minor units to the human-readable amount.
        // Division by an exact power of 10 from a precomputed table.
        decimal amount = (decimal)minorUnits / _scales[currencyInfo.MinorUnitDigits];

        // The cache is keyed by culture name, not by the CultureInfo instance. The first culture
        // seen for a name therefore sets the separators for every later call with that name. The
        // static lambda gets its inputs through the state tuple, so it captures nothing. Under a
        // race the factory may run more than once, but only one result is stored.
        NumberFormatInfo nfi = _nfiCache.GetOrAdd(
            (culture.Name, currencyId),
            static (_, state) => BuildNumberFormatInfo(state.cultureInfo, state.currencyInfo),
            (cultureInfo: culture, currencyInfo));

        // "C" with a culture whose NumberFormat is already patched:
        // produces e.g. "$45.67" (en-US/USD) or "45,67 €" (de-DE/EUR).
        return amount.ToString("C", nfi);
    }

    /// <summary>
    /// Clones the culture's NumberFormatInfo and applies the currency-specific symbol and
    /// minor-unit digit count, producing a read-only NFI suitable for concurrent cache storage.
    /// </summary>
    /// <param name="cultureInfo">The source culture from which the base NFI is cloned.</param>
    /// <param name="currencyInfo">Currency metadata supplying the symbol and minor-unit digit count.</param>
    /// <returns>A read-only <see cref="NumberFormatInfo"/> patched for the specified culture+currency pair.</returns>
    private static NumberFormatInfo BuildNumberFormatInfo(
        CultureInfo cultureInfo,
        CurrencyInfo currencyInfo)
    {
        // Clone first, because a culture's own NumberFormat may be read-only. Patching it directly
        // would also change formatting for every other user of that culture.
        NumberFormatInfo nfi = (NumberFormatInfo)cultureInfo.NumberFormat.Clone();
        nfi.CurrencySymbol = currencyInfo.Symbol;
        // This digit count decides how many decimals "C" prints. For JPY it is 0, so 1234 prints
        // as "¥1,234" in en-US.
        nfi.CurrencyDecimalDigits = currencyInfo.MinorUnitDigits;

        // The instance is cached and shared across threads. Making it read-only keeps any holder
        // from changing symbols for other callers.
        return NumberFormatInfo.ReadOnly(nfi);
    }

    // Precomputed powers of 10 [0..5] covering ISO 4217 minor-unit exponents (0–3 today, 5 with headroom).
    // Avoids per-call Math.Pow.
    private static readonly decimal[] _scales =
    [
        1m, 10m, 100m, 1_000m, 10_000m, 100_000m
    ];

    // Caches one read-only NumberFormatInfo per (cultureName, currencyId) pair.
    // After warm-up this collection is effectively read-only, making GetOrAdd
    // a pure concurrent dictionary read with no allocations on the hot path.
    private static readonly ConcurrentDictionary<(string CultureName, CurrencyId CurrencyId), NumberFormatInfo> _nfiCache = new();
}
