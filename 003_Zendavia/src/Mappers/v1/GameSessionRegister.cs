/*
 * Sets up a two-way default mapping between GameSession and GameSessionDto, with members matched
 * by name in both directions.
 */
using Zendavia.Models.Accounts;
using Zendavia.Shared.Dtos.v1.Accounts;
using Mapster;

namespace Zendavia.Mappers.v1;

public class GameSessionRegister : IRegister
{
    public void Register(TypeAdapterConfig config)
    {
        // GAME SESSION TRANSLATIONS
        config.NewConfig<GameSession, GameSessionDto>();
        config.NewConfig<GameSessionDto, GameSession>();
    }
}
