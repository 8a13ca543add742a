/*
 * Loads home-screen data for an organization through the store and game API clients and maps the
 * response DTOs to client models with Mapster. Failed calls and empty bodies are turned into an
 * empty list or null, and no exception is raised.
 */
using MapsterMapper;
using Zendavia.ApiClients;
using Zendavia.Models;
using Zendavia.Models.Accounts.Inventories;
using Zendavia.Models.Stores;
using Zendavia.Services.Abstractions;
using Zendavia.Shared.Dtos.v1;
using Zendavia.Shared.Dtos.v1.Accounts;

namespace Zendavia.Services.Organizations;

public class HomeService : ZendaviaServiceBase, IHomeService
{
    private readonly IMapper _mapper;
    private readonly IStoreApiClient _storeApiClient;
    private readonly IGameApiClient _gameApiClient;

    public HomeService(
        ILogger<HomeService> logger,
        IMapper mapper,
        IStoreApiClient storeApiClient,
        IGameApiClient gameApiClient)
        : base(logger)
    {
        _mapper = mapper;
        _storeApiClient = storeApiClient;
        _gameApiClient = gameApiClient;
    }

    public async Task<List<StoreGameSummary>> GetOrganizationGames(long? organizationId)
    {
        if (organizationId is null)
            return new List<StoreGameSummary>();

        // Only the first page of 10 games is requested. The filter is mapped into the query type
        // the client takes, and a default-constructed GameQuery is passed.
        var pagination = _mapper.Map<PaginationQuery>(new PaginationFilter
        {
            PageSize = 10
        });

        var response = await _storeApiClient.GetOrganizationStoreGames(organizationId.Value, new GameQuery(), pagination);

        // A failed call and an organization with no games both give an empty list, so callers
        // cannot tell them apart.
        if (!response.IsSuccessful || response.Content is null)
            return new List<StoreGameSummary>();

        return _mapper.Map<List<StoreGameSummary>>(response.Content.Items);
    }

    public async Task<InventoryGame?> GetRecentlyPlayed(long organizationId)
    {
        var response = await _gameApiClient.GetRecentlyPlayed(organizationId);

        // Null covers both an unsuccessful response and a missing body.
        if (!response.IsSuccessful || response.Content is null)
            return null;

        return _mapper.Map<InventoryGame>(response.Content);
    }
}
