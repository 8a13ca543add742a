using Zendavia.Models.Admins;
using Zendavia.Shared.Dtos.v1.Admins;
using Mapster;

namespace Zendavia.Mappers.v1.Admins;

public class AdminGamingKeyFeatureRegister : IRegister
{
    public void Register(TypeAdapterConfig config)
    {
        // The power picker's options and selection are client state; SelectionPower follows Power.
        config.NewConfig<AdminGamingKeyFeatureDto, AdminGamingKeyFeature>()
            .Ignore(dest => dest.PowerOptions, dest => dest.SelectionPower);

        config.NewConfig<AdminGamingKeyFeature, AdminUpdateGamingKeyFeatureDto>();
    }
}
