/*
 * Create body for a boolean setting identified by its Type string.
 */
namespace Zendavia.Shared.Dtos.v1.Organizations;


public class CreateToggleDto
{
    public bool IsChecked { get; set; }
    public required string Type { get; set; }
}
