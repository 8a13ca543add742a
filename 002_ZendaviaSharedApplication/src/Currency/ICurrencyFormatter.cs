using System.Globalization;
using Zendavia.Shared.Domain.Enums.EntityIds;

namespace Zendavia.Shared.Application.Currency;

/// <summary>
/// Formats minor-unit amounts into culture-aware, human-readable currency display strings.
/// Callers supply the culture; the aggregate never handles formatting.
/// </summary>
public interface ICurrencyFormatter
{
    /// <summary>
    /// Formats a minor-unit amount for the specified currency and culture.
    /// </summary>
    /// <param name="minorUnits">
    /// The amount in minor units (e.g., cents). For a USD lunch bill of $45.67,
    /// pass <c>4567</c>. Negative values are supported for modeling reversals and refunds.
    /// </param>
    /// <param name="currencyId">The identifier of the currency to format.</param>
    /// <param name="culture">
    /// The culture to apply. The culture name (e.g., <c>culture.Name</c> → <c>en-US</c>) is
    /// required as the cache key. Symbol placement and separators are resolved automatically
    /// by the underlying <see cref="NumberFormatInfo"/>.
    /// </param>
    /// <returns>A culture-aware human-readable string, e.g. <c>"$45.67"</c> for en-US/USD.</returns>
    string Format(long minorUnits, CurrencyId currencyId, CultureInfo culture);
}
