using System.ComponentModel.DataAnnotations;

namespace Zendavia.Shared.Dtos.v1.Developers;

/// <summary>
/// Same as the create input except ZendaviaGameId, so the owning game cannot change through an
/// update.
/// </summary>
public class UpdateGameTechRequirementDto
{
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
