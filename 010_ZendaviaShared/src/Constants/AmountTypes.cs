/*
 * Gives inclusive bounds and flags for numeric amounts on each option kind, and a range check
 * against them.
 */
namespace Zendavia.Shared.Constants;

public static class AmountTypes
{
  public const string Amount = "Amount";
  public const string DurationInDays = "DurationInDays";

  /// <summary>
  /// Outer keys name the option kind and inner keys the amount constant; for example,
  /// GameSubscriptionOption allows a DurationInDays of 1 to 365.
  /// </summary>
  public static readonly Dictionary<string, Dictionary<string, AmountTypeData>> AmountInfo = new()
  {
    {
      "GameCurrencyOption", new Dictionary<string, AmountTypeData>
        {
          {
            Amount, new AmountTypeData
            {
              Min = 1,
              Max = 1000000,
              Required = true,
              Singleton = true,
            }
          }
        }
    },
    {
      "GameSubscriptionOption", new Dictionary<string, AmountTypeData>
        {
          {
            DurationInDays, new AmountTypeData
            {
              Min = 1,
              Max = 365,
              Required = true,
              Singleton = true,
            }
          }
        }
    }
  };

  /// <summary>
  /// Returns true when the value is out of range, so true means invalid: with the limits 1 to
  /// 1000000, 0 gives true and 500 gives false.
  /// </summary>
  public static bool Validate(int value, AmountTypeData amountType)
  {
    return value < amountType.Min || value > amountType.Max;
  }

  public class AmountTypeData
  {
    public int Min { get; set; }
    public int Max { get; set; }
    public bool Required { get; set; }
    public bool Singleton { get; set; }
  }
}
