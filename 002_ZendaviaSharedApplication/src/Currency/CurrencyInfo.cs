using Zendavia.Shared.Domain.Enums.EntityIds;

namespace Zendavia.Shared.Application.Currency;

/// <summary>
/// Immutable value object carrying static metadata about a single supported currency.
/// </summary>
/// <param name="CurrencyId">The identifier of the currency.</param>
/// <param name="IsoCode">The ISO 4217 code (e.g., "USD", "JPY").</param>
/// <param name="Symbol">
/// The recommended display symbol (e.g., "$", "¥").
/// Callers may override per-culture using <see cref="System.Globalization.NumberFormatInfo"/>.
/// </param>
/// <param name="MinorUnitDigits">
/// The number of decimal digits in the minor unit per ISO 4217
/// (e.g., 2 for USD cents, 0 for JPY yen).
/// </param>
public sealed record CurrencyInfo(
    CurrencyId CurrencyId,
    string IsoCode,
    string Symbol,
    int MinorUnitDigits);
