/*
 * Defines the admin game filter type names, a case-sensitive check that a name is one of them, and
 * per-type flags for genres and source filtering. The set and the flag table share the same
 * constant keys, so any name that passes the check can be looked up in FilterInfo.
 */
namespace Zendavia.Shared.Constants;

public static class AdminGameFilterTypes
{
  public const string Library = "Library";
  public const string Store = "Store";
  public const string Geforce = "GeForceNOW";

  public static readonly HashSet<string> ValidAdminGameFilterTypes =
  [
    Library,
    Store,
    Geforce,
  ];

  public static bool ValidAdminGameFilterType(string filterType)
  {
    return ValidAdminGameFilterTypes.Contains(filterType);
  }

  /// <summary>
  /// Only Geforce, whose value is "GeForceNOW", lacks a source filter.
  /// </summary>
  public static readonly Dictionary<string, AdminGameFilterTypeData> FilterInfo = new()
  {
    {
      Library, new AdminGameFilterTypeData
      {
        HasGenres = true,
        HasSourceFilter = true,
      }
    },
    {
      Store, new AdminGameFilterTypeData
      {
        HasGenres = true,
        HasSourceFilter = true,
      }
    },
    {
      Geforce, new AdminGameFilterTypeData
      {
        HasGenres = true,
        HasSourceFilter = false,
      }
    }
  };

  public class AdminGameFilterTypeData
  {
    public bool HasGenres { get; set; }
    public bool HasSourceFilter { get; set; }
  }
}
