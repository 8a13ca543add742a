/*
 * Maps each category product type to handling flags: whether the product has critical dates and
 * whether it must have a parent.
 */
namespace Zendavia.Shared.Constants;

public static class CategoryProductHandlingTypes
{
  /// <summary>
  /// Every entry requires a parent, and only GameSubscription has critical dates.
  /// </summary>
  public static readonly Dictionary<string, CategoryProductHandlingTypeData> HandlingInfo = new()
  {
    {
      CategoryProductTypes.GameCurrency, new CategoryProductHandlingTypeData
      {
        HasCriticalDates = false,
        MustHaveParent = true
      }
    },
    {
      CategoryProductTypes.GameItemCategory, new CategoryProductHandlingTypeData
      {
        HasCriticalDates = false,
        MustHaveParent = true
      }
    },
    {
      CategoryProductTypes.GameSubscription, new CategoryProductHandlingTypeData
      {
        HasCriticalDates = true,
        MustHaveParent = true
      }
    }
  };

  /// <summary>
  /// This is a struct, so reading an entry returns a copy, and changing that copy leaves the
  /// dictionary unchanged.
  /// </summary>
  public struct CategoryProductHandlingTypeData
  {
    public bool HasCriticalDates { get; set; }
    public bool MustHaveParent { get; set; }
  }
}
