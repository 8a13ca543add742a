using System.ComponentModel.DataAnnotations;

namespace Zendavia.Shared.Dtos.v1.Developers;

/// <summary>
/// Input for a new tech requirement row. ZendaviaGameId ties the row to a game, and every text
/// field is required.
/// </summary>
public class CreateGameTechRequirementDto
{
    /// <summary>
    /// [Required] on a long accepts 0 when the field is omitted.
    /// </summary>
    [Required]
    public long ZendaviaGameId { get; set; }
    [Required]
    public required string OperatingSystem { get; set; }
    [Required]
    public required string RequirementType { get; set; }
    [Required]
    public required string Processor { get; set; }
    [Required]
    public required string Storage { get; set; }
    [Required]
    public required string Network { get; set; }
    [Required]
    public required string Ram { get; set; }
    [Required]
    public required string Graphics { get; set; }
}
