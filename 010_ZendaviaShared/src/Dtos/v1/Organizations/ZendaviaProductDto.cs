/*
 * Full tracked product: required item type, optional product, parent, category and release date
 * fields, and eight child lists that default to empty.
 */
namespace Zendavia.Shared.Dtos.v1.Organizations;


public class ZendaviaProductDto : TrackedDtoBase
{
    public required string ItemType { get; set; }

    public long? ProductId { get; set; }
    public long? ParentZendaviaProductId { get; set; }
    public long? CategoryProductId { get; set; }
    public DateTime? OriginalReleaseDateUtc { get; set; }

    public List<AmountDto> Amounts { get; set; } = [];
    public List<CriticalDateDto> CriticalDates { get; set; } = [];
    public List<ZendaviaGamingGenreDto> GamingGenres { get; set; } = [];
    public List<ZendaviaGamingPlayerModeDto> GamingPlayerModes { get; set; } = [];
    public List<InformationDto> Information { get; set; } = [];
    /// <summary>
    /// This list set has Media and no Sales, the reverse of the create and update product bodies.
    /// </summary>
    public List<ZendaviaMediumDto> Media { get; set; } = [];
    public List<ZendaviaPricingDto> Pricings { get; set; } = [];
    public List<ToggleDto> Toggles { get; set; } = [];
}
