using System.Collections.Frozen;
using Zendavia.Shared.Domain.Enums.EntityIds;

namespace Zendavia.Shared.Application.Currency;

/// <summary>
/// Immutable, frozen registry of <see cref="CurrencyInfo"/> entries for every supported <see cref="CurrencyId"/>.
/// Add new currencies here before use; no dynamic registration path is provided at runtime.
/// </summary>
public static class CurrencyRegistry
{
    /// <summary>
    /// Returns the <see cref="CurrencyInfo"/> for the specified <paramref name="currencyId"/>.
    /// </summary>
    /// <param name="currencyId">The stable storage identifier of the currency.</param>
    /// <returns>The normalized static metadata record for the requested currency.</returns>
    /// <exception cref="ArgumentOutOfRangeException">
    /// Thrown when <paramref name="currencyId"/> is not present in the registry.
    /// </exception>
    public static CurrencyInfo Get(CurrencyId currencyId) =>
        _map.TryGetValue(currencyId, out CurrencyInfo? info)
            ? info
            : throw new ArgumentOutOfRangeException(
                nameof(currencyId),
                currencyId,
                $"CurrencyId '{currencyId}' is not registered in the CurrencyRegistry.");

    /// <remarks>
    /// Minor-unit digit counts follow ISO 4217.
    /// Yen (JPY) is a zero-decimal currency;
    /// all others use two decimal places.
    /// </remarks>
    private static readonly FrozenDictionary<CurrencyId, CurrencyInfo> _map =
        new Dictionary<CurrencyId, CurrencyInfo>
        {
            [CurrencyId.USD] = new(CurrencyId.USD, "USD", "$", 2),
            [CurrencyId.CAD] = new(CurrencyId.CAD, "CAD", "CA$", 2),
            [CurrencyId.JPY] = new(CurrencyId.JPY, "JPY", "¥", 0),
            [CurrencyId.HKD] = new(CurrencyId.HKD, "HKD", "HK$", 2),
        }.ToFrozenDictionary();
}
