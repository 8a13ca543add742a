/*
 * Gives numeric ids for four countries; CachedCountryValues builds a new list holding only US on
 * every read.
 */
namespace Zendavia.Shared.Constants;

public static class CountryIds
{
  public const long US = 1;
  public const long CA = 2;
  public const long JP = 3;
  public const long HK = 4;

  public static List<long> CachedCountryValues => [US];
}
