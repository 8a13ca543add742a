/*
 * Registers a name-matching Mapster mapping from the organization role creation model to its DTO.
 */
using Zendavia.Models;
using Zendavia.Shared.Dtos.v1;
using Mapster;

namespace Zendavia.Mappers.v1;

public class OrganizationRoleRegister : IRegister
{
    public void Register(TypeAdapterConfig config)
    {
        config.NewConfig<CreateOrganizationRole, CreateOrganizationRoleDto>();
    }
}
