using Zendavia.ApiClients;
using Zendavia.Extensions;
using Zendavia.Models;
using Zendavia.Models.Stores;
using Zendavia.Services.Abstractions;
using Zendavia.Shared.Dtos.v1;
using Zendavia.ViewModels;
using MapsterMapper;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zendavia.Services.Accounts;

/// <summary>
/// The store listing of one organization, read the same way as the main store listing.
/// </summary>
public class OrganizationStoreService : ZendaviaServiceBase, IOrganizationStoreService
{
    private readonly IMapper _mapper;
    private readonly IStoreApiClient _storeApiClient;

    public OrganizationStoreService(
        ILogger<OrganizationStoreService> logger,
        IMapper mapper,
        IStoreApiClient storeApiClient) : base(logger)
    {
        _mapper = mapper;
        _storeApiClient = storeApiClient;
    }

    public async Task<List<StoreGameSummary>> GetStoreGames(GameFilterViewModel entity, PaginationFilter paginationFilter, long organizationId)
    {
        var gameQuery = entity.ToQuery();
        var paginationQuery = _mapper.Map<PaginationQuery>(paginationFilter);

        var response = await _storeApiClient.GetOrganizationStoreGames(organizationId, gameQuery, paginationQuery);
        if (!response.IsSuccessful || response.Content == null)
        {
            return new List<StoreGameSummary>();
        }

        // As in the main store, the caller's filter takes the paging data of the response.
        paginationFilter.ApplyFrom(response.Content);

        return _mapper.Map<List<StoreGameSummary>>(response.Content.Items);
    }
}
