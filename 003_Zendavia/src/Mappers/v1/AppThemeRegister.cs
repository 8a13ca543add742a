/*
 * Maps SolrelioAppThemeDto to SolrelioAppTheme, leaving SolrelioSkinId and Solrelio untouched by
 * the mapping.
 */
using Zendavia.Models;
using Zendavia.Shared.Dtos.v1;
using Mapster;

namespace Zendavia.Mappers.v1;

public class AppThemeRegister : IRegister
{
    public void Register(TypeAdapterConfig config)
    {
        // SOLRELIO APP THEME TRANSLATIONS
        config.NewConfig<SolrelioAppThemeDto, SolrelioAppTheme>()
            .Ignore(dest => dest.SolrelioSkinId)
            .Ignore(dest => dest.Solrelio);
    }
}
