/*
 * Defines the category product type names and a case-sensitive check that a string is one of them.
 */
namespace Zendavia.Shared.Constants;

public static class CategoryProductTypes
{
  public const string GameCurrency = "GameCurrency";
  public const string GameItemCategory = "GameItemCategory";
  public const string GameSubscription = "GameSubscription";

  public static readonly HashSet<string> ValidCategoryProductTypes =
  [
    GameCurrency,
    GameItemCategory,
    GameSubscription
  ];

  /// <summary>
  /// Returns false for null or for a differently cased name such as "gamecurrency".
  /// </summary>
  public static bool ValidCategoryProductType(string category)
  {
    return ValidCategoryProductTypes.Contains(category);
  }
}
