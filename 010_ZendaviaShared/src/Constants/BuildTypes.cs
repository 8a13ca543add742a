/*
 * Lists the accepted build platform names in upper case; a List lookup with Contains is
 * case-sensitive.
 */
namespace Zendavia.Shared.Constants;

public static class BuildTypes
{
  public const string PlatformWindows = "WINDOWS";
  public const string PlatformMac = "MAC";

  public static readonly List<string> ValidPlatforms =
  [
    PlatformWindows,
    PlatformMac,
  ];
}
