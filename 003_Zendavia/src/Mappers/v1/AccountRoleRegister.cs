/*
 * Registers mappings between account-role DTOs and models, and between Friend and UserSummary,
 * with default member matching.
 */
using Zendavia.Models;
using Zendavia.Models.Users;
using Zendavia.Shared.Dtos.v1.Accounts;
using LormeDor.Domain.Models;
using Mapster;
using MapsterMapper;

namespace Zendavia.Mappers.v1;

public class AccountRoleRegister : IRegister
{
    public void Register(TypeAdapterConfig config)
    {
        config.NewConfig<AccountRoleDto, AccountRole>()
            ;
        config.NewConfig<AccountRole, UpdateAccountRoleDto>()
            ;
  
        // TwoWays also registers the reverse UserSummary-to-Friend mapping, so both directions
        // pass the explicit-mapping check.
        config.NewConfig<Friend, UserSummary>()
            .Ignore(dest => dest.Filtered)
            .TwoWays();
    }
}
