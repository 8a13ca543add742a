/*
 * Update input for a game build. It matches the create input field for field, including the
 * [Required] checks on name, executable and both enums.
 */
using Zendavia.Shared.Enums;
using System.ComponentModel.DataAnnotations;

namespace Zendavia.Shared.Dtos.v1.Developers;

public class UpdateGameBuildDto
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
