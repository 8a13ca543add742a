/*
 * Keeps the signed-in user's entitlements. Lookups read the local repository, filtered by the
 * session's current account and profile. Creation goes to the entitlements API; when a single
 * entitlement is granted, the general library store is then refreshed at the new item. Private
 * helpers clear the local Entitlement table and refill it from the API one record at a time.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using LormeDor.Core.Repositories;
using LormeDor.Domain.Models;
using Zendavia.ApiClients;
using Zendavia.Services.Abstractions;
using Zendavia.Shared.Constants;
using Zendavia.Shared.Dtos.v1.Accounts;
using Zendavia.Shared.Dtos.v1.Accounts.Inventories;
using Zendavia.Shared.Enums;
using Zendavia.StateManagement;
using Zendavia.Stores;

namespace Zendavia.Services.Accounts;

public class EntitlementService : ZendaviaServiceBase, IEntitlementService
{
    private readonly IRepository _repository;
    /// <summary>
    /// Resolved with the General library key, so only that library is refreshed after a grant.
    /// </summary>
    private readonly ILibraryStore _libraryStore;
    private readonly IEntitlementsApiClient _entitlementsApiClient;
    private readonly IUserSession _userSession;

    public EntitlementService(
        ILogger<EntitlementService> logger,
        IRepository repository,
        [FromKeyedServices(LibraryType.General)]
        ILibraryStore libraryStore,
        IEntitlementsApiClient entitlementsApiClient,
        IUserSession userSession) : base(logger)
    {
        _repository = repository;
        _libraryStore = libraryStore;
        _entitlementsApiClient = entitlementsApiClient;
        _userSession = userSession;
    }

    public async Task<Entitlement?> Get(long productSourceId,
        string itemType,
        string externalId)
    {
        // All five fields must match, and AccountId and ProfileId are read from the session when
        // the query runs. A record stored for another profile does not match, and with no match
        // the result is null.
        return await _repository.GetFirstOrDefaultAsync<Entitlement>(a =>
            a.AccountId == _userSession.AccountId &&
            a.ProfileId == _userSession.ProfileId &&
            a.ProductSourceId == productSourceId &&
            a.ItemType == itemType &&
            a.ExternalId == externalId);
    }

    private async Task ClearEntitlements()
    {
        await _repository.ClearAllAsync<Entitlement>();
    }

    private async Task GetAll()
    {
        var entitlements = await _entitlementsApiClient.GetAll();

        if (!entitlements.IsSuccessful || entitlements.Content == null)
        {
            return;
        }

        var results = entitlements.Content;

        // Items are stored one awaited CreateModelAsync call at a time, in the order the API
        // returned them.
        foreach (var item in results)
        {
            await _repository.CreateModelAsync(item);
        }
    }

    public async Task<List<EntitlementDto>> CreateEntitlementsAsync(
        List<CreateEntitlementDto> dtos)
    {
        var response = await _entitlementsApiClient.CreateEntitlements(dtos);

        if (!response.IsSuccessful || response.Content == null)
        {
            // An empty list stands for both a failed request and a missing body.
            return [];
        }

        return response.Content;
    }

    public async Task<EntitlementDto?> CreateEntitlementAndRefreshLibraryStoreAsync(
        string externalId,
        string itemType,
        string internalSourceName,
        string name)
    {
        var entitlements = await CreateEntitlementsAsync(
        [
            new CreateEntitlementDto
            {
                ExternalId = externalId,
                ItemType = itemType,
                ProductSourceId = ProductSourceTypes.InternalNameToId(internalSourceName),
                Name = name
            }
        ]);

        // Only the first returned entitlement is used; when the call failed the list is empty, the
        // result is null and no library refresh happens.
        var entitlement = entitlements.FirstOrDefault();
        if (entitlement != null)
        {
            await _libraryStore.RefreshAtId(entitlement.ItemId);
        }

        return entitlement;
    }
}
