/*
 * Holds the display and edit sizes for admin media types, keyed by type name, with KaiImage as the
 * one entry.
 */
namespace Zendavia.Shared.Constants;

public static class AdminMediumTypes
{
  public const string KaiImage = "KaiImage";

  /// <summary>
  /// Both sizes keep the 16:9 ratio: 854/480 and 640/360 are each about 1.78.
  /// </summary>
  public static readonly Dictionary<string, MediumTypeData> MediumInformationInfo = new()
  {
    {
      KaiImage, new MediumTypeData
      {
        AspectRatio = "16:9",
        Singleton = true,
        Height = 480,
        Width = 854,
        EditHeight = 360,
        EditWidth = 640,
      }
    }
  };

  public class MediumTypeData
  {
    public required string AspectRatio { get; set; }
    public bool Singleton { get; set; }
    /// <summary>
    /// Defaults to an empty array, so an entry such as KaiImage has no subtypes.
    /// </summary>
    public MediumSubtypeData[] MediumSubtypeData { get; set; } = [];
    public int Height { get; set; }
    public int Width { get; set; }
    public int EditHeight { get; set; }
    public int EditWidth { get; set; }
  }

  public struct MediumSubtypeData
  {
    public string Name { get; set; }
    public int Height { get; set; }
    public int Width { get; set; }
  }
}
