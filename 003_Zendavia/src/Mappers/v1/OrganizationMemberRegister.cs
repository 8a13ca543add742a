/*
 * Registers a name-matching Mapster mapping from the organization member DTO to its model.
 */
using Zendavia.Models;
using Zendavia.Shared.Dtos.v1.Accounts;
using Mapster;

namespace Zendavia.Mappers.v1;

public class OrganizationMemberRegister : IRegister
{
    public void Register(TypeAdapterConfig config)
    {
        config.NewConfig<OrganizationMemberDto, OrganizationMember>();
    }
}
