/*
 * Registers two name-matching Mapster mappings for admin product links: model to request DTO, and
 * response DTO to model.
 */
using Zendavia.Models.Admins.ProductLinks;
using Zendavia.Shared.Dtos.v1.Admins.ProductLinks;
using Mapster;

namespace Zendavia.Mappers.v1.Admins;

public class AdminProductLinkRegister : IRegister
{
    public void Register(TypeAdapterConfig config)
    {
        config.NewConfig<AdminProductLink, AdminProductLinkRequest>();

        config.NewConfig<AdminProductLinkResponse, AdminProductLink>();
    }
}
