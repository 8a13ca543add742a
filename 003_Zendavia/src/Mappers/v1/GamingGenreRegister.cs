/*
 * Maps GamingGenreDto to GamingGenre and leaves FilterActive out of the mapping.
 */
using Zendavia.Models;
using Zendavia.Shared.Dtos.v1;
using Mapster;

namespace Zendavia.Mappers.v1;

public class GamingGenreRegister : IRegister
{
    public void Register(TypeAdapterConfig config)
    {
        // GAMING GENRE TRANSLATIONS
        config.NewConfig<GamingGenreDto, GamingGenre>()
            .Ignore(dest => dest.FilterActive);
    }
}
