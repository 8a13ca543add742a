/*
 * Extends DtoBase with a record status and created and updated dates.
 */
using Zendavia.Shared.Enums;

namespace Zendavia.Shared.Dtos.v1;

public class TrackedDtoBase : DtoBase
{
    public RecordStatus RecordStatus { get; set; }
    
    public DateTime CreatedDate { get; set; }

    public DateTime UpdatedDate { get; set; }
}
