/*
 * Names the game storefronts; GetAll returns a new one-item list on each call.
 */
namespace Zendavia.Shared.Constants;

public static class GameStorefrontTypes
{
  public const string GreenManGaming = "GreenManGaming";

  public static List<string> GetAll()
      => [GreenManGaming];
}
