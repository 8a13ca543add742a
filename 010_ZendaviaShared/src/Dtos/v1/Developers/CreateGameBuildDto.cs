/*
 * Input for a new game build. Name and Executable must be set and pass [Required] checks.
 * Description is optional, and the two enums pick the environment and platform.
 */
using Zendavia.Shared.Enums;
using System.ComponentModel.DataAnnotations;

namespace Zendavia.Shared.Dtos.v1.Developers;

public class CreateGameBuildDto
{
    [Required]
    public required string Name { get; set; }

    public string Description { get; set; }

    [Required]
    public required string Executable { get; set; }

    [Required]
    public EnvironmentType EnvironmentType { get; set; }

    [Required]
    public PlatformType PlatformType { get; set; }
}
