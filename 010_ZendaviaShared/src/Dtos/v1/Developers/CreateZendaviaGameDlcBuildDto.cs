/*
 * Input for a DLC build. It is like a game build input but has no executable, and its name and
 * both enums are required.
 */
using Zendavia.Shared.Enums;
using System.ComponentModel.DataAnnotations;

namespace Zendavia.Shared.Dtos.v1.Developers;

public class CreateZendaviaGameDlcBuildDto
{
    [Required]
    public required string Name { get; set; }

    public string Description { get; set; }

    [Required]
    public EnvironmentType EnvironmentType { get; set; }

    [Required]
    public PlatformType PlatformType { get; set; }
}
