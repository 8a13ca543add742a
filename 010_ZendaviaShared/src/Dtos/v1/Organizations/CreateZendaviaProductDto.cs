using Zendavia.Shared.Dtos.v1.Organizations;

namespace Zendavia.Shared.Dtos.v1.Organizations;

/// <summary>
/// Full create request for a product. Every child list starts empty, so callers send only the kinds
/// they use; CategoryProductId and ParentZendaviaProductId are optional links.
/// </summary>
public class CreateZendaviaProductDto
{
    public required string ItemType { get; set; }
    public long? ParentZendaviaProductId { get; set; }
    public long? CategoryProductId { get; set; }
    public List<CreateAmountDto> Amounts { get; set; } = [];
    public List<CreateCriticalDateDto> CriticalDates { get; set; } = [];
    public List<CreateZendaviaGamingGenreDto> GamingGenres { get; set; } = [];
    public List<CreateZendaviaGamingPlayerModeDto> GamingPlayerModes { get; set; } = [];
    public List<CreateInformationDto> Information { get; set; } = [];
    public List<CreateZendaviaPricingDto> Pricings { get; set; } = [];
    public List<CreateZendaviaSaleDto> Sales { get; set; } = [];
    public List<CreateToggleDto> Toggles { get; set; } = [];
}
