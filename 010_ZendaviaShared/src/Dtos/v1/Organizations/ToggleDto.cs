/*
 * Tracked form of CreateToggleDto, with the same flag and type.
 */
namespace Zendavia.Shared.Dtos.v1.Organizations;


public class ToggleDto : TrackedDtoBase
{
    public bool IsChecked { get; set; }
    public required string Type { get; set; }
}
