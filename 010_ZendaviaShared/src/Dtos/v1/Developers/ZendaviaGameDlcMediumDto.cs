/*
 * One medium attached to a DLC of a game. MediumType is an enum, and SourceResolution may be null.
 */
using Zendavia.Shared.Enums;

namespace Zendavia.Shared.Dtos.v1.Developers;

public class ZendaviaGameDlcMediumDto : TrackedDtoBase
{
    public long ZendaviaGameId { get; set; }

    public long ZendaviaGameDlcId { get; set; }

    public string Summary { get; set; }

    public string Description { get; set; }

    public string Medium { get; set; }

    public MediumType MediumType { get; set; }

    public VideoResolution? SourceResolution { get; set; }
}
