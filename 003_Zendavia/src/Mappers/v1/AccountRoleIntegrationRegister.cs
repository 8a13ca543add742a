/*
 * Registers a plain AccountRoleIntegrationDto-to-AccountRoleIntegration mapping, which the
 * configuration's explicit-mapping requirement demands even without custom rules.
 */
using Zendavia.Models;
using Zendavia.Models.Users;
using Zendavia.Shared.Dtos.v1.Accounts;
using Mapster;

namespace Zendavia.Mappers.v1;

public class AccountRoleIntegrationRegister : IRegister
{
    public void Register(TypeAdapterConfig config)
    {
        config.NewConfig<AccountRoleIntegrationDto, AccountRoleIntegration>()
            ;
    }
}
