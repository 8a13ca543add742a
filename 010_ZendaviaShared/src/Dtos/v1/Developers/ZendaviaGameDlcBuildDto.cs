/*
 * Tracked DLC build view, keyed to both its game and its DLC, with a name, summary, environment,
 * platform and build string.
 */
using Zendavia.Shared.Enums;

namespace Zendavia.Shared.Dtos.v1.Developers;

public class ZendaviaGameDlcBuildDto : TrackedDtoBase
{
    public long ZendaviaGameId { get; set; }

    public long ZendaviaGameDlcId { get; set; }

    public required string Name { get; set; }

    public string Summary { get; set; }

    public EnvironmentType EnvironmentType { get; set; }

    public PlatformType PlatformType { get; set; }

    public string Build { get; set; }
}
