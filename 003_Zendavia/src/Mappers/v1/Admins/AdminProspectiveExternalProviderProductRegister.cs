/*
 * Registers the Mapster mapping from the admin prospective external provider product DTO to its
 * model, with ProductType ignored so the mapping never sets it.
 */
using Zendavia.Models;
using Zendavia.Shared.Dtos.v1.Admins;
using Mapster;

namespace Zendavia.Mappers.v1.Admins;

public class AdminProspectiveExternalProviderProductRegister : IRegister
{
    public void Register(TypeAdapterConfig config)
    {
        config.NewConfig<AdminProspectiveExternalProviderProductDto, ProspectiveExternalProviderProduct>()
            .Ignore(dest => dest.ProductType);
    }
}
