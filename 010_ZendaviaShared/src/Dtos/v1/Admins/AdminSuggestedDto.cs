/*
 * Suggested game card. ReleaseDateUtc may be null, and the RawReleaseDate text defaults to empty.
 */
namespace Zendavia.Shared.Dtos.v1.Admins;

public class AdminSuggestedDto : DtoBase
{
    public required string Name { get; set; }
    public string? Cover { get; set; }
    public string? Background { get; set; }
    public DateTime? ReleaseDateUtc { get; set; }
    public string RawReleaseDate { get; set; } = string.Empty;
}
