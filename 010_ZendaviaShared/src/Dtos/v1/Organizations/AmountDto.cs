/*
 * Tracked integer amount labeled by a required Type string.
 */
namespace Zendavia.Shared.Dtos.v1.Organizations;


public class AmountDto : TrackedDtoBase
{
    public int Value { get; set; }
    public required string Type { get; set; }
}
