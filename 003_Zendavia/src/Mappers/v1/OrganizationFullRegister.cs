/*
 * Maps the combined organization creation model to its DTO. The nested organization and role
 * members are routed to the DTO's differently named members, and the nested mappings registered
 * for those types then apply.
 */
using Zendavia.Models;
using Zendavia.Shared.Dtos.v1;
using Mapster;

namespace Zendavia.Mappers.v1;

public class OrganizationFullRegister : IRegister
{
    public void Register(TypeAdapterConfig config)
    {
        config.NewConfig<CreateOrganizationFull, CreateOrganizationFullDto>()
            .Map(
                dest => dest.CreateOrganizationDto,
                src => src.CreateOrganization
            )
            .Map(
                dest => dest.CreateOrganizationRoleDto,
                src => src.CreateOrganizationRole
            );
    }
}
