/*
 * Wraps the game API client's search endpoints and maps their DTOs to app models. Both paged
 * searches share SearchInternal, which turns a failed response or an empty body into an empty DTO.
 * QuickSearch calls its own endpoint and also returns an empty list on failure.
 */
using Zendavia.ApiClients;
using Zendavia.Extensions;
using Zendavia.Models;
using Zendavia.Models.Search.Gamers;
using Zendavia.Services.Abstractions;
using Zendavia.Shared.Dtos.v1;
using Zendavia.Shared.Dtos.v1.Public;
using MapsterMapper;
using Microsoft.Extensions.Logging;
using Refit;

namespace Zendavia.Services.Users;

public class SearchService : ZendaviaServiceBase, ISearchService
{
    private readonly IMapper _mapper;
    private readonly IGameApiClient _gameApiClient;

    public SearchService(
        ILogger<SearchService> logger,
        IMapper mapper,
        IGameApiClient gameApiClient) : base(logger)
    {
        _mapper = mapper;
        _gameApiClient = gameApiClient;
    }

    public async Task<List<PublicGame>> SearchZendaviaGames(string? search, PaginationFilter paginationFilter)
    {
        var result = await SearchInternal(search, paginationFilter);
        if (result.ZendaviaGames is null)
            return [];

        // The caller's filter instance is passed to ApplyFrom along with the paged result, so the
        // object the caller holds can be changed by this call.
        paginationFilter.ApplyFrom(result.ZendaviaGames);

        return _mapper.Map<List<PublicGame>>(result.ZendaviaGames.Items ?? []);
    }

    public async Task<List<IgdbSearchGame>> SearchIgdbGames(string search)
    {
        // IGDB search always requests page 1 with 30 results, and this local filter is never
        // handed back to the caller.
        var pagination = new PaginationFilter { PageNumber = 1, PageSize = 30 };
        var result = await SearchInternal(search, pagination);
        if (result.IgdbGames is null || result.IgdbGames.Length == 0)
            return [];

        return _mapper.Map<List<IgdbSearchGame>>(result.IgdbGames);
    }

    public async Task<List<QuickSearch>> QuickSearch(string? search, CancellationToken cancellationToken)
    {
        var response = await _gameApiClient.QuickSearch(search, cancellationToken);
        // An unsuccessful status or a null body gives an empty list, so callers cannot tell a
        // failure from a search with no hits.
        if (!response.IsSuccessful || response.Content is null)
            return [];

        return _mapper.Map<List<QuickSearch>>(response.Content);
    }

    private async Task<PublicSearchDto> SearchInternal(string? search, PaginationFilter paginationFilter)
    {
        // The caller's filter is mapped to the query type the API client takes, and the filter
        // itself is left unchanged here.
        var pagination = _mapper.Map<PaginationQuery>(paginationFilter);
        var response = await _gameApiClient.SearchGames(search, pagination);
        // Returning an empty DTO leaves ZendaviaGames and IgdbGames null, which the public search
        // methods treat as no results.
        if (!response.IsSuccessful || response.Content is null)
            return new PublicSearchDto();

        return response.Content;
    }
}
