/*
 * Defines the account game filter type names, the set that decides which names are accepted, and
 * per-type flags telling whether a filter offers genres and a source filter. The set and the flag
 * table are both keyed by the same constants, so a name that passes the check can be looked up in
 * FilterInfo.
 */
namespace Zendavia.Shared.Constants;

public static class AccountGameFilterTypes
{
  public const string Library = "Library";
  public const string Store = "Store";
  public const string GeForceNow = "GeForceNOW";
  public const string Streamable = "Streamable";

  /// <summary>
  /// Uses the default string comparer, so matching is case-sensitive: "Library" passes while
  /// "library" does not.
  /// </summary>
  public static readonly HashSet<string> ValidAccountGameFilterTypes =
  [
    Library,
    Store,
    GeForceNow,
  ];

  public static bool ValidAccountGameFilterType(string filterType)
  {
    return ValidAccountGameFilterTypes.Contains(filterType);
  }

  /// <summary>
  /// Of the three entries, only GeForceNow has no source filter.
  /// </summary>
  public static readonly Dictionary<string, AccountGameFilterTypeData> FilterInfo = new()
  {
    {
      Library, new AccountGameFilterTypeData
      {
        HasGenres = true,
        HasSourceFilter = true,
      }
    },
    {
      Store, new AccountGameFilterTypeData
      {
        HasGenres = true,
        HasSourceFilter = true,
      }
    },
    {
      GeForceNow, new AccountGameFilterTypeData
      {
        HasGenres = true,
        HasSourceFilter = false,
      }
    }
  };

  public class AccountGameFilterTypeData
  {
    public bool HasGenres { get; set; }
    public bool HasSourceFilter { get; set; }
  }
}
