namespace Zendavia.Shared.Dtos.v1;

/// <summary>
/// The management contact person of an organization being created.
/// </summary>
public class CreateOrganizationRoleDto
{
    public string DisplayName { get; set; } = string.Empty;
    public string FirstName { get; set; } = string.Empty;
    public string LastName { get; set; } = string.Empty;
    public string Phone { get; set; } = string.Empty;
    public string Email { get; set; } = string.Empty;
}
