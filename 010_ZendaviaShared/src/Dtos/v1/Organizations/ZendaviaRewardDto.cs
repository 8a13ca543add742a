/*
 * Tracked reward: item type, optional parent ids and release date, and five child lists defaulting
 * to empty, including Media, which the reward create and update bodies lack.
 */
namespace Zendavia.Shared.Dtos.v1.Organizations;


public class ZendaviaRewardDto : TrackedDtoBase
{
    public required string ItemType { get; set; }

    public long? ParentProductId { get; set; }
    public long? ParentZendaviaProductId { get; set; }
    public DateTime? OriginalReleaseDateUtc { get; set; }

    public List<AmountDto> Amounts { get; set; } = [];
    public List<CriticalDateDto> CriticalDates { get; set; } = [];
    public List<InformationDto> Information { get; set; } = [];
    public List<ZendaviaMediumDto> Media { get; set; } = [];
    public List<ToggleDto> Toggles { get; set; } = [];

}
