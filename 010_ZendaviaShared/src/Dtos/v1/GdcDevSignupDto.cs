/*
 * Bundles account registration, a new organization and its organization role into one request in
 * which every part is required.
 */
namespace Zendavia.Shared.Dtos.v1;

public class GdcDevSignupDto
{
    public required RegisterDto Register { get; set; }
    
    public required CreateOrganizationDto Organization { get; set; }
    
    public required CreateOrganizationRoleDto OrganizationRole { get; set; }
}
