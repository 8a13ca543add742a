/*
 * Create body for a reward: required item type and optional parent id, like a category, plus
 * amount and toggle lists.
 */
using Zendavia.Shared.Dtos.v1.Organizations;

namespace Zendavia.Shared.Dtos.v1.Organizations;


public class CreateRewardDto
{
    public required string ItemType { get; set; }
    public long? ParentZendaviaProductId { get; set; }
    /// <summary>
    /// All four lists default to empty.
    /// </summary>
    public List<CreateAmountDto> Amounts { get; set; } = [];
    public List<CreateCriticalDateDto> CriticalDates { get; set; } = [];
    public List<CreateInformationDto> Information { get; set; } = [];
    public List<CreateToggleDto> Toggles { get; set; } = [];

}
