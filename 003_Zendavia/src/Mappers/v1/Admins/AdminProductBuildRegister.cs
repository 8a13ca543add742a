/*
 * Registers the Mapster mapping from the admin product build DTO to its model, leaving the model's
 * UploadItem untouched.
 */
using Zendavia.Models.Admins;
using Zendavia.Shared.Dtos.v1.Admins;
using Zendavia.Shared.Dtos.v1.Admins.ProductBuilds;
using Mapster;

namespace Zendavia.Mappers.v1.Admins;

public class AdminProductBuildRegister : IRegister
{
    public void Register(TypeAdapterConfig config)
    {
        config.NewConfig<AdminProductBuildDto, AdminProductBuild>()
            .Ignore(dest => dest.UploadItem);
    }
}
