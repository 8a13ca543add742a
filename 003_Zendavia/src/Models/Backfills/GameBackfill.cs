using System.Text.Json.Serialization;

namespace Zendavia.Models.Backfills;

/// <summary>
/// A cached backfill from the Keychain.
/// </summary>
public struct GameBackfill
{
    public long Id { get; set; }
    public required string BackgroundTitleCard { get; set; }
    public required string Cover { get; set; }
}
