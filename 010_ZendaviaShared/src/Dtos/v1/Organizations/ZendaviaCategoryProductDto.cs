namespace Zendavia.Shared.Dtos.v1.Organizations;

/// <summary>
/// Category as returned; it has ParentProductId besides ParentZendaviaProductId, and a nullable
/// release date.
/// </summary>
public class ZendaviaCategoryProductDto : TrackedDtoBase
{
    public required string ItemType { get; set; }

    public long? ParentProductId { get; set; }
    public long? ParentZendaviaProductId { get; set; }
    public DateTime? OriginalReleaseDateUtc { get; set; }

    public List<CriticalDateDto> CriticalDates { get; set; } = [];
    public List<InformationDto> Information { get; set; } = [];

}
