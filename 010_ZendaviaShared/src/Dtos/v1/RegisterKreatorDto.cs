/*
 * Bundles the organization role and the organization to create; both are required.
 */
using System.ComponentModel.DataAnnotations;

namespace Zendavia.Shared.Dtos.v1;

public class RegisterKreatorDto
{
    public required CreateOrganizationRoleDto OrganizationRole { get; set; }

    public required CreateOrganizationDto Organization { get; set; }
}
