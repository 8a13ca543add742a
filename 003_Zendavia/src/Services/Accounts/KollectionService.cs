/*
 * Loads kollections from the public and accounts APIs and maps them into Kollection models. Get
 * returns an empty list on failure. The featured, trending and Plus lookups never return null: on
 * failure they map a placeholder KollectionDto whose Name is a localized error string, so the
 * caller still gets a kollection, one that carries the message. Featured and trending share one
 * private helper keyed by an enum value. Event status falls back to an inactive DTO, and the event
 * set falls back to null.
 */
using Zendavia.ApiClients;
using Zendavia.Models.Kollections;
using Zendavia.Services.Abstractions;
using MapsterMapper;
using Microsoft.Extensions.Logging;
using Zendavia.Extensions;
using Zendavia.Resources.Strings;
using Zendavia.Shared.Contracts.Entitlements;
using Zendavia.Shared.Dtos.v1;
using Zendavia.Shared.Dtos.v1.Public;
using Zendavia.Shared.Enums;

namespace Zendavia.Services.Accounts;

public class KollectionService : ZendaviaServiceBase, IKollectionService
{
    private readonly IMapper _mapper;
    private readonly IPublicApiClient _publicApiClient;
    private readonly IAccountsApiClient _accountApiClient;

    public KollectionService(ILogger<KollectionService> logger,
        IMapper mapper, 
        IPublicApiClient publicApiClient,
        IAccountsApiClient accountApiClient) : base(logger)
    {
        _mapper = mapper;
        _publicApiClient = publicApiClient;
        _accountApiClient = accountApiClient;
    }

    /// <inheritdoc/>
    public async Task<List<Kollection>> Get()
    {
        var response = await _publicApiClient.GetKollections();
        if (!response.IsSuccessful || response.Content is null)
        {
            return [];
        }
        
        return _mapper.Map<List<Kollection>>(response.Content);
    }
    
    /// <inheritdoc />
    public async Task<Kollection> GetFeatured()
    {
        return await GetKollectionByUniqueAttribute(UniqueKollectionAttribute.Featured);
    }

    /// <inheritdoc />
    public async Task<Kollection> GetTrending()
    {
        return await GetKollectionByUniqueAttribute(UniqueKollectionAttribute.Trending);
    }

    /// <inheritdoc />
    public async Task<Kollection> GetZendaviaPlus()
    {
        var response = await _accountApiClient.GetZendaviaPlusKollection();
        if (!response.IsSuccessful || response.Content is null)
        {
             // Uses its own Plus-specific error string, separate from the one that the featured
             // and trending helper uses.
             return _mapper.Map<Kollection>(new KollectionDto { Name = Strings.Common_Errors_PlusKollectionFail });;
        }
        return _mapper.Map<Kollection>(response.Content);
    }

    private async Task<Kollection> GetKollectionByUniqueAttribute(UniqueKollectionAttribute attribute)
    {
        // The enum name is lower-cased to form the API key, so UniqueKollectionAttribute.Featured
        // is sent as "featured" and Trending as "trending". Renaming an enum member changes the
        // key that is sent.
        var response = await _publicApiClient.GetKollectionByUniqueAttribute(attribute.ToString().ToLower());
        if (!response.IsSuccessful || response.Content is null)
        {
            return _mapper.Map<Kollection>(new KollectionDto { Name = Strings.Common_Errors_FeatureKollectionFail });
        }

        return _mapper.Map<Kollection>(response.Content);
    }

    /// <inheritdoc />
    public async Task<PublicEventKollectionStatusDto> GetEventStatus()
    {
        var response = await _publicApiClient.GetEventKollectionsStatus();

        // Callers get a DTO with Active false rather than null, so a failed status call reads the
        // same as no running event.
        if (!response.IsSuccessful || response.Content is null)
            return new PublicEventKollectionStatusDto { Active = false };

        return response.Content;
    }

    /// <inheritdoc />
    public async Task<KollectionSet?> GetEvent()
    {
        var response = await _publicApiClient.GetEventKollections();

        if (!response.IsSuccessful || response.Content is null)
            return null;

        return _mapper.Map<KollectionSet>(response.Content);
    }
}
