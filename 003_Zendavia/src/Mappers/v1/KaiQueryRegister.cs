/*
 * Registers Kai query mappings: the admin model to its create and update DTOs, the admin DTO back
 * to the model, a model-to-model copy, and page and query DTOs to models.
 */
using Zendavia.Models;
using Zendavia.Models.Admins;
using Zendavia.Shared.Dtos.v1;
using Zendavia.Shared.Dtos.v1.Admins;
using Mapster;

namespace Zendavia.Mappers.v1;

public class KaiQueryRegister : IRegister
{
    public void Register(TypeAdapterConfig config)
    {
        config.NewConfig<AdminKaiQuery, CreatePremadeKaiQueryDto>();
        config.NewConfig<AdminKaiQuery, UpdatePremadeKaiQueryDto>();
        
        // ImageEdited and FileType are never taken from the DTO and keep the model's values.
        config.NewConfig<AdminKaiQueryDto, AdminKaiQuery>()
            .Ignore(dest => dest.ImageEdited)
            .Ignore(dest => dest.FileType);
        
        // GetKaiQuery answers with the admin model itself; mapping it copies it.
        config.NewConfig<AdminKaiQuery, AdminKaiQuery>();

        config.NewConfig<KaiQueryPageDto, KaiQueryPage>();
        
        config.NewConfig<KaiQueryDto, KaiQuery>();
    }
}
