/*
 * Tracked counterpart of CreateCriticalDateDto, with the same required fields.
 */
namespace Zendavia.Shared.Dtos.v1.Organizations;


public class CriticalDateDto : TrackedDtoBase
{
    public required DateTime DateTimeUtc { get; set; }
    public required string Type { get; set; }
}
