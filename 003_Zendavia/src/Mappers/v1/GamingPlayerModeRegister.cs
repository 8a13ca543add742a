/*
 * Maps GamingPlayerModeDto to GamingPlayerMode, copying every member whose name matches.
 */
using Zendavia.Models;
using Zendavia.Shared.Dtos.v1;
using Mapster;

namespace Zendavia.Mappers.v1;

public class GamingPlayerModeRegister : IRegister
{
    public void Register(TypeAdapterConfig config)
    {
        // GAMING PLAYER MODE TRANSLATIONS
        config.NewConfig<GamingPlayerModeDto, GamingPlayerMode>();
    }
}
