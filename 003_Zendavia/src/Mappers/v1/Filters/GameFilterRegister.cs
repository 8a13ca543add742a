/*
 * Registers Mapster mappings for admin game filters both ways. DTO to model ignores GenreDict, the
 * two dates and Wishlisted, so those keep the target model's values.
 */
using Zendavia.Models.Admins;
using Zendavia.Shared.Dtos.v1.Admins;
using Mapster;

namespace Zendavia.Mappers.v1.Filters;

public class GameFilterRegister : IRegister
{
    public void Register(TypeAdapterConfig config)
    {
        config.NewConfig<AdminGameFilter, AdminGameFilterDto>();
        config.NewConfig<AdminGameFilterDto, AdminGameFilter>()
            .Ignore(dest => dest.GenreDict, dest => dest.CreatedDate, dest => dest.UpdatedDate, dest => dest.Wishlisted);
    }
}
