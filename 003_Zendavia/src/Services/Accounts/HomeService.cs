/*
 * Fetches suggested games for the home page and toggles a game's recently-played visibility, both
 * through the game API.
 */
using Zendavia.ApiClients;
using Zendavia.Extensions;
using Zendavia.Models;
using Zendavia.Models.Stores;
using Zendavia.Services.Abstractions;
using Zendavia.Shared.Dtos.v1;
using Zendavia.Shared.Dtos.v1.Accounts;
using MapsterMapper;
using Microsoft.Extensions.Logging;

namespace Zendavia.Services.Accounts;

public class HomeService : ZendaviaServiceBase, IHomeService
{
    private readonly IMapper _mapper;
    private readonly IGameApiClient _gameApiClient;

    public HomeService(IGameApiClient gameApiClient, ILogger<HomeService> logger,
        IMapper mapper) : base(logger)
    {
        _gameApiClient = gameApiClient;
        _mapper = mapper;
    }
    
    public async Task<List<RecommendedGame>> GetRecommended(PaginationFilter filter)
    {
        var query = _mapper.Map<PaginationQuery>(filter);
        
        var response = await _gameApiClient.GetSuggestedGames(query);
        if (!response.IsSuccessful || response.Content is null)
        {
            return new List<RecommendedGame>();
        }
        
        // ApplyFrom receives the whole paged response, not just Items, and runs only on success.
        // On failure the filter is left as it was and an empty list is returned.
        filter.ApplyFrom(response.Content);
        return _mapper.Map<List<RecommendedGame>>(response.Content.Items);
    }
    
    /// <summary>
    /// Returns only the call's IsSuccessful flag; the response body is not read.
    /// </summary>
    public async Task<bool> ToggleRecentlyPlayedVisibility(long gameId, UpdateRecentlyPlayedDto dto)
    {
        var response = await _gameApiClient.ToggleRecentlyPlayedVisibility(gameId, dto);
        return response.IsSuccessful;
    }
}
