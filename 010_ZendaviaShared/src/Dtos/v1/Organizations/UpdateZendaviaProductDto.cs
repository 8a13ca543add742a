/*
 * Product update on DtoBase holding eight child lists. Each list is of an Update type built on
 * DtoBase and defaults to empty. Unlike CreateZendaviaProductDto, it has no item type, parent or
 * category link.
 */
namespace Zendavia.Shared.Dtos.v1.Organizations;

public class UpdateZendaviaProductDto : DtoBase
{
    public List<UpdateAmountDto> Amounts { get; set; } = [];
    public List<UpdateCriticalDateDto> CriticalDates { get; set; } = [];
    public List<UpdateZendaviaGamingGenreDto> GamingGenres { get; set; } = [];
    public List<UpdateZendaviaGamingPlayerModeDto> GamingPlayerModes { get; set; } = [];
    public List<UpdateInformationDto> Information { get; set; } = [];
    public List<UpdateZendaviaPricingDto> Pricings { get; set; } = [];
    public List<UpdateZendaviaSaleDto> Sales { get; set; } = [];
    public List<UpdateToggleDto> Toggles { get; set; } = [];
}
