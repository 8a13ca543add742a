/*
 * Tracked game build view. It holds the create input's name, executable, description, environment
 * and platform, and adds a Build string and a Guid Version.
 */
using Zendavia.Shared.Enums;

namespace Zendavia.Shared.Dtos.v1.Developers;

public class ZendaviaGameBuildDto : TrackedDtoBase
{
    public required string Name { get; set; }

    public required string Executable { get; set; }

    public string Description { get; set; }

    public EnvironmentType EnvironmentType { get; set; }

    public PlatformType PlatformType { get; set; }

    public string Build { get; set; }

    public Guid Version { get; set; }
}
