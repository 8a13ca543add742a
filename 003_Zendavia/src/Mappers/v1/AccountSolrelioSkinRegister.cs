/*
 * Registers the AccountSolrelioSkinDto-to-SolrelioSkin mapping, so that mapping never sets a
 * skin's Selected or IsActiveSkin members.
 */
using Zendavia.Models;
using Zendavia.Shared.Dtos.v1.Accounts;
using Mapster;

namespace Zendavia.Mappers.v1;

public class AccountSolrelioSkinRegister : IRegister
{
    public void Register(TypeAdapterConfig config)
    {
        config.NewConfig<AccountSolrelioSkinDto, SolrelioSkin>()
            .Ignore(dest => dest.Selected)
            .Ignore(dest => dest.IsActiveSkin);
    }
}
