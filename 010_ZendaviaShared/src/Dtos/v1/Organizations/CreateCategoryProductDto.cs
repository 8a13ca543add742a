/*
 * Create body for a category product. Both child collections start as empty lists, so callers may
 * leave them out and still get non-null collections.
 */
namespace Zendavia.Shared.Dtos.v1.Organizations;


public class CreateCategoryProductDto
{
    public required string ItemType { get; set; }
    public long? ParentZendaviaProductId { get; set; }
    public ICollection<CreateCriticalDateDto> CriticalDates { get; set; } = new List<CreateCriticalDateDto>();
    public ICollection<CreateInformationDto> Information { get; set; } = new List<CreateInformationDto>();

}
