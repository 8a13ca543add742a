/*
 * Resolves currency ids, ISO codes and charge metadata from country or currency ids through fixed
 * lookup tables. A country-based metadata lookup first maps the country to an ISO code, then maps
 * that code to metadata. US, CA and JP are mapped in every table, while HK has a country id but no
 * entries, so each lookup for it returns false.
 */
using System.Diagnostics.CodeAnalysis;

namespace Zendavia.Shared.Constants;

public static class CurrencyInformation
{
  private static readonly Dictionary<long, long> _countryIdsToCurrencyIds = new()
  {
    {
      CountryIds.US,
      CurrencyIds.USD
    },
    {
      CountryIds.CA,
      CurrencyIds.CAD
    },
    {
      CountryIds.JP,
      CurrencyIds.JPY
    },
  };

  /// <summary>
  /// Must stay in step with _countryIdsToCurrencyIds, since metadata lookups by country go through
  /// this table rather than through the currency id.
  /// </summary>
  private static readonly Dictionary<long, string> _countryIdsToCurrencyIsos = new()
  {
    {
      CountryIds.US,
      "USD"
    },
    {
      CountryIds.CA,
      "CAD"
    },
    {
      CountryIds.JP,
      "JPY"
    },
  };

  private static readonly Dictionary<long, string> _currencyIdsToIsos = new()
  {
    {
      CurrencyIds.USD,
      "USD"
    },
    {
      CurrencyIds.CAD,
      "CAD"
    },
    {
      CurrencyIds.JPY,
      "JPY"
    },
  };

  /// <summary>
  /// DecimalPlaces gives how many fractional digits an amount carries: 2 for USD and CAD, 0 for
  /// JPY.
  /// </summary>
  private static readonly Dictionary<string, CurrencyMetadata> _currencyIsosToMetadata = new()
  {
    {
      "USD",
      new CurrencyMetadata
      {
        CurrencyId = CurrencyIds.USD,
        CurrencyIso = "USD",
        DecimalPlaces = 2,
        MinimumChargeAmount = 50,
        MinimumIncrement = 1,
      }
    },
    {
      "CAD", 
      new CurrencyMetadata
      {
        CurrencyId = CurrencyIds.CAD,
        CurrencyIso = "CAD",
        DecimalPlaces = 2,
        MinimumChargeAmount = 50,
        MinimumIncrement = 1,
      }
    },
    {
      "JPY",
      new CurrencyMetadata
      {
        CurrencyId = CurrencyIds.JPY,
        CurrencyIso = "JPY",
        DecimalPlaces = 0,
        MinimumChargeAmount = 50,
        MinimumIncrement = 1,
      }
    }
  };

  public static bool TryGetCurrencyId(long countryId, out long currencyId)
  {
    return _countryIdsToCurrencyIds.TryGetValue(countryId, out currencyId);
  }

  /// <summary>
  /// NotNullWhen(true) tells nullable analysis that currencyIso is non-null whenever the call
  /// returns true.
  /// </summary>
  public static bool TryGetCurrencyIsoByCountryId(long countryId, [NotNullWhen(true)] out string? currencyIso)
  {
    return _countryIdsToCurrencyIsos.TryGetValue(countryId, out currencyIso);
  }

  public static bool TryGetCurrencyIsoByCurrencyId(long currencyId, [NotNullWhen(true)] out string? currencyIso)
  {
    return _currencyIdsToIsos.TryGetValue(currencyId, out currencyIso);
  }

  /// <summary>
  /// Upper-cases the code before the lookup, so "usd" finds the USD entry; a null code throws when
  /// ToUpper is called.
  /// </summary>
  public static bool TryGetCurrencyMetadata(string currencyIso, out CurrencyMetadata? currencyMetadata)
  {
    return _currencyIsosToMetadata.TryGetValue(currencyIso.ToUpper(), out currencyMetadata);
  }

  /// <summary>
  /// Chains two lookups, for example CountryIds.JP to "JPY" to metadata with 0 decimal places. For
  /// an unmapped country it sets the metadata to null and returns false.
  /// </summary>
  public static bool TryGetCurrencyMetadata(long countryId, out CurrencyMetadata? currencyMetadata)
  {
    if (TryGetCurrencyIsoByCountryId(countryId, out var iso))
      return TryGetCurrencyMetadata(iso, out currencyMetadata);

    currencyMetadata = null;
    return false;
  }
}

/// <summary>
/// Its properties are init-only, so the shared instances in the table cannot be changed after they
/// are built.
/// </summary>
public class CurrencyMetadata
{
  public required long CurrencyId { get; init; }
  public required string CurrencyIso { get; init; }
  public required int DecimalPlaces { get; init; }
  public required decimal MinimumChargeAmount { get; init; }
  public required int MinimumIncrement { get; init; } = 1;
}
