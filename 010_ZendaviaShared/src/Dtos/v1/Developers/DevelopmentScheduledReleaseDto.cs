/*
 * Tracked scheduled release. The release date is not nullable, while the preview and preorder
 * dates may be null.
 */
namespace Zendavia.Shared.Dtos.v1.Developers;

public class DevelopmentScheduledReleaseDto : TrackedDtoBase
{
    public required string Name { get; set; }
    public string Description { get; set; }
    public DateTime ReleaseDateUtc { get; set; }
    public DateTime? PreviewDateUtc { get; set; }
    public DateTime? PreorderDateUtc { get; set; }
}
