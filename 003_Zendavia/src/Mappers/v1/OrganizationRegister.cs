/*
 * Registers Mapster mappings for organizations: the creation model to its DTO, the model to its
 * DTO, and the store organization DTO to its model.
 */
using Zendavia.Models;
using Zendavia.Models.Stores;
using Zendavia.Shared.Dtos.v1;
using Zendavia.Shared.Dtos.v1.Organizations;
using Zendavia.Shared.Dtos.v1.Stores;
using Mapster;

namespace Zendavia.Mappers.v1;

public class OrganizationRegister : IRegister
{
    public void Register(TypeAdapterConfig config)
    {
        config.NewConfig<CreateOrganization, CreateOrganizationDto>();
        // The URL, white-label and image members are ignored, so they stay unset when a model is
        // mapped to this DTO.
        config.NewConfig<Organization, OrganizationDto>()
            .Ignore(dest => dest.ApplicationUrl,
                dest => dest.WhiteLabeled,
                dest => dest.Logo,
                dest => dest.Background,
                dest => dest.Icon,
                dest => dest.TitleCard);

        config.NewConfig<StoreOrganizationDto, StoreOrganization>();
    }
}
