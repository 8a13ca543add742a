/*
 * Input for a scheduled release. Name and ReleaseDateUtc carry [Required] checks, while the
 * summary and the preview and preorder dates are optional.
 */
using System.ComponentModel.DataAnnotations;

namespace Zendavia.Shared.Dtos.v1.Developers;

public class CreateDevelopmentScheduledReleaseDto
{
    [Required]
    public required string Name { get; set; }
    public string Summary { get; set; }
    [Required]
    public DateTime ReleaseDateUtc { get; set; }
    public DateTime? PreviewDateUtc { get; set; }
    public DateTime? PreorderDateUtc { get; set; }
}
