/*
 * Reads the catalogue of subscription services and the account's active subscriptions from the
 * accounts API, then merges them into display rows that carry an Active flag. Both read methods
 * turn a failed or empty response into an empty list, so the merge always has two lists to work
 * with. Upsert and deactivate make one call each and only log when the status is not a success.
 * They return nothing, so callers get no signal of failure.
 */
using Zendavia.ApiClients;
using Zendavia.Models;
using Zendavia.Services.Abstractions;
using Zendavia.Shared.Dtos.v1;
using Zendavia.Shared.Dtos.v1.SuperDevelopers;
using MapsterMapper;
using Microsoft.Extensions.Logging;

namespace Zendavia.Services.Accounts;

/// <summary>
/// Handles the frontend logic for game subscription services.
/// </summary>
public class GameSubscriptionServiceService : ZendaviaServiceBase, IGameSubscriptionServiceService
{
    private readonly IMapper _mapper;
    private readonly IAccountsApiClient _accountsApiClient;

    public GameSubscriptionServiceService(
        ILogger<GameSubscriptionServiceService> logger,
        IMapper mapper,
        IAccountsApiClient accountsApiClient)
        : base(logger)
    {
        _mapper = mapper;
        _accountsApiClient = accountsApiClient;
    }

    /// <inheritdoc/>
    public async Task<List<GameSubscriptionServiceInfoDto>> GetSubscriptionServiceInfo()
    {
        var response = await _accountsApiClient.GetSubscriptionServiceInfo();

        if (!response.IsSuccessful || response.Content == null)
            return new List<GameSubscriptionServiceInfoDto>();

        return response.Content;
    }

    /// <inheritdoc/>
    public async Task<List<AccountGameSubscriptionServiceDto>> GetActiveSubscriptions()
    {
        var response = await _accountsApiClient.GetActiveSubscriptions();

        if (!response.IsSuccessful || response.Content == null)
            return new List<AccountGameSubscriptionServiceDto>();

        return response.Content;
    }

    /// <inheritdoc/>
    public async Task<List<GameSubscriptionServiceDisplay>> GetAccountSubscriptionServices()
    {
        // The two calls run one after the other, not in parallel. If the active-subscription call
        // fails, its list is empty and every service is marked inactive.
        var serviceInfos = await GetSubscriptionServiceInfo();
        var activeSubscriptions = await GetActiveSubscriptions();

        // Each catalogue entry becomes one row. Active looks at the first active-subscription
        // record whose GameSubscriptionServiceSourceId equals the entry's Id, and is true only if
        // that record exists and has IsActive set. Example: a record with source id 5 and IsActive
        // false gives row 5 Active false, and no record at all also gives false.
        return serviceInfos.Select(g => new GameSubscriptionServiceDisplay
        {
            Id = g.Id,
            DisplayName = g.DisplayName,
            InternalName = g.InternalName,
            ProductSourceId = g.ProductSourceId,
            ProductSourceDisplayName = g.ProductSourceDisplayName,
            Active = activeSubscriptions.FirstOrDefault(a => a.GameSubscriptionServiceSourceId == g.Id) is { } match && match.IsActive
        }).ToList();
    }

    /// <inheritdoc/>
    public async Task UpsertSubscription(long gameSubscriptionServiceId)
    {
        var response = await _accountsApiClient.UpsertSubscription(gameSubscriptionServiceId);

        if (!response.IsSuccessStatusCode)
        {
            _logger.LogError("Failed to upsert subscription");
        }
    }
    
    /// <inheritdoc/>
    public async Task DeactivateSubscription(long gameSubscriptionServiceId)
    {
        var response = await _accountsApiClient.DeactivateSubscription(gameSubscriptionServiceId);

        if (!response.IsSuccessStatusCode)
        {
            _logger.LogError("Failed to deactivate subscription");
        }
    }
}
