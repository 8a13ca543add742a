/*
 * Update input for a scheduled release, with the same fields and [Required] checks as the create
 * input.
 */
using System.ComponentModel.DataAnnotations;

namespace Zendavia.Shared.Dtos.v1.Developers;

public class UpdateDevelopmentScheduledReleaseDto
{
    [Required]
    public required string Name { get; set; }
    public string Summary { get; set; }
    [Required]
    public DateTime ReleaseDateUtc { get; set; }
    public DateTime? PreviewDateUtc { get; set; }
    public DateTime? PreorderDateUtc { get; set; }
}
