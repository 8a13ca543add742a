/*
 * Fetches games through the game API client and maps the response DTOs to client models with the
 * injected IMapper. Get returns null, and GetPaginated returns an empty list, when a response is
 * unsuccessful or has no content. GetPaginated maps the caller's pagination filter to a query and
 * passes it along. On success, it also hands the response page back to that filter.
 */
using Zendavia.Services.Abstractions;
using MapsterMapper;
using Microsoft.Extensions.Logging;
using Zendavia.ApiClients;
using Zendavia.Extensions;
using Zendavia.Models;
using Zendavia.Models.GeForceNOW;
using Zendavia.Shared.Dtos.v1;
using Zendavia.Shared.Dtos.v1.Accounts.GeForceNOW;

namespace Zendavia.Services.GeForceNOW;
public class GeForceNOWGameService : ZendaviaServiceBase, IGeForceNOWGameService
{
    private readonly IMapper _mapper;
    private readonly IGameApiClient _gameApiClient;

    public GeForceNOWGameService(ILogger<GeForceNOWGameService> logger, IMapper mapper,
        IGameApiClient gameApiClient) : base(logger)
    {
        _mapper = mapper;
        _gameApiClient = gameApiClient;
    }

    public async Task<GeForceNOWGame?> Get(long id)
    {
        var response = await _gameApiClient.GetGeForceNowGame(id);
        if (!response.IsSuccessful || response.Content is null)
            return null;
        
        return _mapper.Map<GeForceNOWGame>(response.Content);
    }

    public async Task<List<GeForceNOWGame>> GetPaginated(GameQuery query, PaginationFilter paginationFilter)
    {
        var paginationQuery = _mapper.Map<PaginationQuery>(paginationFilter);
        // An empty Genres array becomes null, which changes the caller's query object. A null
        // array is left as is, because null?.Length == 0 is false, and so is a non-empty one.
        if (query.Genres?.Length == 0)
            query.Genres = null;
        var response = await _gameApiClient.GetGeForceNowGames(paginationQuery, query);
        if (!response.IsSuccessful || response.Content is null)
            return new List<GeForceNOWGame>();
        var pagination = response.Content;
        // The caller's filter gets the response page through ApplyFrom only on success. On
        // failure, the filter is left untouched.
        paginationFilter.ApplyFrom(pagination);
        return _mapper.Map<List<GeForceNOWGame>>(pagination.Items);
    }
    
}
