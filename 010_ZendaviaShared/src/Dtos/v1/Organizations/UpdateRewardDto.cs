namespace Zendavia.Shared.Dtos.v1.Organizations;


/// <summary>
/// Reward update; the lists match UpdateZendaviaProductDto minus pricing, sales, genres and modes.
/// </summary>
public class UpdateRewardDto : DtoBase
{
    public List<UpdateAmountDto> Amounts { get; set; } = [];
    public List<UpdateCriticalDateDto> CriticalDates { get; set; } = [];
    public List<UpdateInformationDto> Information { get; set; } = [];
    public List<UpdateToggleDto> Toggles { get; set; } = [];
}
