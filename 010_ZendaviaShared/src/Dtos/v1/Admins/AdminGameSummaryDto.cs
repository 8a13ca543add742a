/*
 * Short admin view of a game. ReleaseDateUtc may be null, while the RawReleaseDate text defaults
 * to empty.
 */
namespace Zendavia.Shared.Dtos.v1.Admins;

public class AdminGameSummaryDto : DtoBase
{
    public required string Name { get; set; }
    public string? Cover { get; set; }
    public string? BackgroundTitleCard { get; set; }
    public DateTime? ReleaseDateUtc { get; set; }
    public string RawReleaseDate { get; set; } = string.Empty;
}
