/*
 * Fetches query pages from the public API and Zendavia+ queries from the accounts API, and maps
 * the DTOs to app models with Mapster.
 */
using Zendavia.ApiClients;
using Zendavia.Models;
using Zendavia.Services.Abstractions;
using Mapster;
using MapsterMapper;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zendavia.Services;

public class KaiQueryService : ZendaviaServiceBase, IKaiQueryService
{
    private readonly IMapper _mapper;
    private readonly IPublicApiClient _publicApiClient;
    private readonly IAccountsApiClient _accountsApiClient;

    public KaiQueryService(
        ILogger<KaiQueryService> logger,
        IMapper mapper,
        IPublicApiClient publicApiClient,
        IAccountsApiClient accountsApiClient
        ) : base(logger)
    {
        _mapper = mapper;
        _publicApiClient = publicApiClient;
        _accountsApiClient = accountsApiClient;
    }

    public async Task<KaiQueryPage?> GetKaiQueries()
    {
        var response = await _publicApiClient.GetKaiQueries();

        if (!response.IsSuccessful || response.Content is null)
        {
            // Failure is signalled by null here, unlike GetZendaviaPlusQueries.
            return null;
        }

        // Mapster builds the page model directly from the response body.
        return _mapper.Map<KaiQueryPage>(response.Content);
    }

    public async Task<List<KaiQuery>> GetZendaviaPlusQueries()
    {
        var response = await _accountsApiClient.GetZendaviaPlusQueries();

        if (!response.IsSuccessful || response.Content is null)
        {
            // A failed call returns an empty list, so callers see failure the same way as having
            // no queries.
            return new List<KaiQuery>();
        }

        return _mapper.Map<List<KaiQuery>>(response.Content);
    }
}
