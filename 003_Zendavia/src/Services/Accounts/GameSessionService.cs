/*
 * Asks the game API to create a session for an entitlement and maps the reply into a GameSession
 * model, returning null when anything goes wrong.
 */
using Zendavia.ApiClients;
using Zendavia.Models.Accounts;
using Zendavia.Services.Abstractions;
using MapsterMapper;
using Microsoft.Extensions.Logging;

namespace Zendavia.Services.Accounts;

public class GameSessionService : ZendaviaServiceBase, IGameSessionService
{
    private readonly IMapper _mapper;
    private readonly IGameApiClient _gameApiClient;

    public GameSessionService(ILogger<GameSessionService> logger, IMapper mapper, IGameApiClient gameApiClient)
        : base(logger)
    {
        _mapper = mapper;
        _gameApiClient = gameApiClient;
    }

    /// <summary>
    /// Returns null both when the call is unsuccessful and when it succeeds with no content, so
    /// callers cannot tell the two cases apart.
    /// </summary>
    public async Task<GameSession?> CreateGameSession(long entitlementId)
    {
        var response = await _gameApiClient.CreateGameSession(entitlementId);

        if (!response.IsSuccessful || response.Content == null)
        {
            return null;
        }

        return _mapper.Map<GameSession>(response.Content);
    }
}
