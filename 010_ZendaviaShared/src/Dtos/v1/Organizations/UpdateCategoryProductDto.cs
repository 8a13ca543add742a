/*
 * Category update on DtoBase. It has no item type, and both child lists default to empty.
 */
namespace Zendavia.Shared.Dtos.v1.Organizations;


public class UpdateCategoryProductDto : DtoBase
{
    public List<UpdateCriticalDateDto> CriticalDates { get; set; } = [];
    public List<UpdateInformationDto> Information { get; set; } = [];

}
