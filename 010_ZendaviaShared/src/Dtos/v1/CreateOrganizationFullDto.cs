using Zendavia.Shared.Enums;

namespace Zendavia.Shared.Dtos.v1;

/// <summary>
/// An organization to create together with its management contact and the role chosen for it.
/// </summary>
public class CreateOrganizationFullDto
{
    public Role Role { get; set; }
    public CreateOrganizationDto? CreateOrganizationDto { get; set; }
    public CreateOrganizationRoleDto? CreateOrganizationRoleDto { get; set; }
}
