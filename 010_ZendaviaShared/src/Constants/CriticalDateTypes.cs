/*
 * Describes the dates a GameEvent needs and checks one date against the rules of its type.
 * Validate looks up rule targets among the other critical dates that are passed in, and, like
 * AmountTypes.Validate, it returns true when the date fails.
 */
using Zendavia.Shared.Interfaces;

namespace Zendavia.Shared.Constants;

public static class CriticalDateTypes
{
  public const string StartDate = "StartDate";
  public const string EndDate = "EndDate";

  /// <summary>
  /// The outer key names the owning kind and the inner key the date type; StartDate carries a rule
  /// that ties it to EndDate.
  /// </summary>
  public static readonly Dictionary<string, Dictionary<string, CriticalDateTypeData>> CriticalDateInfo = new()
  {
    {
      "GameEvent", new Dictionary<string, CriticalDateTypeData>
      {
        {
          StartDate, new CriticalDateTypeData
          {
            Min = DateTime.MinValue,
            Max = DateTime.MaxValue,
            Required = true,
            Rules =
            [
              new ValidationRule
              {
                // LessThan requires this date to be strictly earlier than the critical date whose
                // Type equals TargetProperty.
                Type = "LessThan",
                TargetProperty = EndDate,
              },
            ],
          }
        },
        {
          EndDate, new CriticalDateTypeData
          {
            Min = DateTime.MinValue,
            Max = DateTime.MaxValue,
            Required = true,
          }
        }
      }
    }
  };

  public static bool Validate(DateTime value, IEnumerable<ICriticalDate> criticalDates, CriticalDateTypeData dateType)
  {
    if (value < DateTime.MinValue || value > DateTime.MaxValue)
      return true;

    // Rule types other than LessThan are skipped, so a date type with no rules, such as EndDate,
    // passes.
    foreach (var rule in dateType.Rules)
    {
      if (rule.Type == "LessThan")
      {
        var targetEnd = criticalDates.FirstOrDefault(x => x.Type == rule.TargetProperty);
        // A missing target also fails. With an end of 10:00, a start of 11:00 or 10:00 gives true,
        // and a start of 09:00 gives false.
        if (targetEnd == null || value >= targetEnd.DateTimeUtc)
          return true;
      }
    }

    return false;
  }

  /// <summary>
  /// The explicit empty constructor makes new() apply the initializers below;
  /// default(CriticalDateTypeData) skips them and leaves Rules null.
  /// </summary>
  public struct CriticalDateTypeData
  {
    public CriticalDateTypeData()
    {
    }

    public DateTime Min { get; set; } = DateTime.MinValue;
    public DateTime Max { get; set; } = DateTime.MaxValue;
    public bool Required { get; set; } = true;
    public bool Singleton { get; set; } = true;
    public List<ValidationRule> Rules { get; set; } = [];
  }
}
