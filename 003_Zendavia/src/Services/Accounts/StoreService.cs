/*
 * Fetches store catalogue data, game details, recommendations, mods, bookmarks and saved store
 * filters from the store, game, public and accounts API clients, and maps the returned DTOs into
 * app models with Mapster. Every method makes one API call and treats an unsuccessful response or
 * null content as an empty result, either an empty list, an empty object or null. Paginated calls
 * write the server's paging metadata back into the caller's PaginationFilter. Game details are
 * also joined with the matching entry from the local general library store and with the saved
 * detail-source preference.
 */
using Zendavia.ApiClients;
using Zendavia.Models;
using Zendavia.Models.Users;
using Zendavia.Extensions;
using Zendavia.Models.Stores;
using Zendavia.Services.Abstractions;
using Microsoft.Extensions.DependencyInjection;
using LormeDor.Core.Services;
using Zendavia.Shared.Dtos.v1;
using Zendavia.Shared.Dtos.v1.Accounts;
using Zendavia.Shared.Dtos.v1.Accounts.Profiles;
using Zendavia.Shared.Dtos.v1.Gamers.Mods;
using Zendavia.Shared.Dtos.v1.Public;
using Zendavia.Shared.Enums;
using Zendavia.Stores;
using Zendavia.ViewModels;
using MapsterMapper;
using Refit;
using Microsoft.Extensions.Logging;
using AiGameDetails = Zendavia.Models.Users.AiGameDetails;

namespace Zendavia.Services.Accounts;

public class StoreService : ZendaviaServiceBase, IStoreService
{
    private readonly IMapper _mapper;
    private readonly ILibraryStore _libraryStore;
    private readonly IStoreApiClient _storeApiClient;
    private readonly IGameApiClient _gameApiClient;
    private readonly IPublicApiClient _publicApiClient;
    private readonly IAccountsApiClient _accountsApiClient;
    private readonly IZendaviaPreferences _preferences;

    public StoreService(
        ILogger<StoreService> logger,
        IMapper mapper,
        [FromKeyedServices(LibraryType.General)] ILibraryStore libraryStore,
        IStoreApiClient storeApiClient,
        IGameApiClient gameApiClient,
        IPublicApiClient publicApiClient,
        IAccountsApiClient accountsApiClient,
        IZendaviaPreferences preferences) : base(logger)
    {
        _mapper = mapper;
        _libraryStore = libraryStore;
        _storeApiClient = storeApiClient;
        _gameApiClient = gameApiClient;
        _publicApiClient = publicApiClient;
        _accountsApiClient = accountsApiClient;
        _preferences = preferences;
    }

    /// <summary>
    /// Builds the API query from the filter view model and maps the pagination filter into a query
    /// DTO. On failure it returns an empty list and leaves paginationFilter unchanged.
    /// </summary>
    public async Task<List<StoreGameSummary>> GetStoreGamesAsync(GameFilterViewModel entity, PaginationFilter paginationFilter)
    {
        var gameQuery = entity.ToQuery();
        var paginationQuery = _mapper.Map<PaginationQuery>(paginationFilter);

        var response = await _storeApiClient.GetStoreGamesAsync(gameQuery, paginationQuery);
        if (!response.IsSuccessful || response.Content == null)
        {
            return new List<StoreGameSummary>();
        }

        // Copies the paging metadata from the response into the caller's filter, so the caller
        // reads page and total information from the same object it passed in.
        paginationFilter.ApplyFrom(response.Content);

        return _mapper.Map<List<StoreGameSummary>>(response.Content.Items);
    }

    /// <summary>
    /// Returns null on an unsuccessful response, on null content, or on any exception thrown by the
    /// call, the mapping or the enrichment below.
    /// </summary>
    public async Task<GameDetails> GetGameDetails(long id)
    {
        try
        {
            var response = await _gameApiClient.GetGameDetails(id);
            if (!response.IsSuccessful || response.Content == null)
            {
                return null;
            }

            var details = response.Content;
            var mapped = _mapper.Map<GameDetails>(details);
            if (mapped != null)
            {
                // Looks up the same game id in the general library store and attaches whatever it
                // returns.
                mapped.InventoryGame = _libraryStore.GetGameById(mapped.Id);
                // Applies the detail source saved in the user's preferences to the mapped details.
                mapped.ChooseActiveSource(_preferences.SavedDetailSource);
            }
            return mapped;
        }
        catch (Exception e)
        {
            return null;
        }
    }

    /// <summary>
    /// Requests gameAmount related games, 24 by default, and returns an empty list on failure.
    /// </summary>
    public async Task<List<PublicGame>> GetDiscoverMoreGames(long id, int gameAmount = 24)
    {
        var response = await _publicApiClient.GetDiscoverMoreGames(id, gameAmount);
        if (!response.IsSuccessful || response.Content == null)
        {
            return new List<PublicGame>();
        }

        var details = response.Content;

        return _mapper.Map<List<PublicGame>>(details);
    }

    /// <summary>
    /// Uses the same details endpoint as GetGameDetails, but maps into AiGameDetails. The using
    /// alias makes that name mean Zendavia.Models.Users.AiGameDetails. It applies the same library
    /// lookup and source preference, and returns null on failure or exception.
    /// </summary>
    public async Task<AiGameDetails> GetAiGameDetails(long id)
    {
        try
        {
            var response = await _gameApiClient.GetGameDetails(id);
            if (!response.IsSuccessful || response.Content == null)
            {
                return null;
            }

            var details = response.Content;
            var mapped  = _mapper.Map<AiGameDetails>(details);
            if (mapped == null)
            {
                return mapped;
            }

            mapped.InventoryGame = _libraryStore.GetGameById(mapped.Id);
            mapped.ChooseActiveSource(_preferences.SavedDetailSource);
            return mapped;
        }
        catch (Exception e)
        {
            return null;
        }
    }

    /// <summary>
    /// Returns an empty list both when the call fails and when it returns zero items. There is no
    /// try block here, so exceptions from the client reach the caller.
    /// </summary>
    public async Task<List<DetailedRecommendedGame>> GetDetailedRecommendations(long id)
    {
        var response = await _gameApiClient.GetDetailedRecommendations(id);
        if (!response.IsSuccessful || response.Content == null)
        {
            return new List<DetailedRecommendedGame>();
        }

        var recommendations = response.Content;
        if (recommendations.Count == 0)
        {
            return new List<DetailedRecommendedGame>();
        }

        return _mapper.Map<List<DetailedRecommendedGame>>(recommendations);
    }

    /// <summary>
    /// Returns a new, empty GameDetailsMods instead of null when the call fails or throws, so
    /// callers always get an object.
    /// </summary>
    public async Task<GameDetailsMods> GetDetailedMods(long id)
    {
        try
        {
            var response = await _gameApiClient.GetDetailedMods(id);
            if (!response.IsSuccessful || response.Content == null)
            {
                return new GameDetailsMods();
            }

            var mods = response.Content;
            return _mapper.Map<GameDetailsMods>(mods);
        }
        catch (Exception e)
        {
            return new GameDetailsMods();
        }
    }

    /// <summary>
    /// Needs both the game id and the mod id. Failure or an exception yields an empty
    /// GameModSummary.
    /// </summary>
    public async Task<GameModSummary> GetModDetails(long gameId, long modId)
    {
        try
        {
            var response = await _gameApiClient.GetModDetails(gameId, modId);
            if (!response.IsSuccessful || response.Content == null)
            {
                return new GameModSummary();
            }

            var mod = response.Content;
            return _mapper.Map<GameModSummary>(mod);
        }
        catch (Exception e)
        {
            return new GameModSummary();
        }
    }

    public async Task<List<FeatureGame>> GetStoreFeaturedGamesAsync()
    {
        try
        {
            var response = await _storeApiClient.GetStoreFeaturedGamesAsync();
            if (!response.IsSuccessful || response.Content == null)
            {
                return [];
            }

            return _mapper.Map<List<FeatureGame>>(response.Content);
        }
        catch (Exception ex)
        {
            return [];
        }
    }

    /// <summary>
    /// Requests only page 1 with pageSize items, 100 by default, and reports no paging back. A user
    /// with 150 bookmarks gets only the first 100.
    /// </summary>
    public async Task<List<PublicGame>> GetBookmarkedGames(int pageSize = 100)
    {
        var response = await _gameApiClient.GetBookmarkedGames(new PaginationQuery(1, pageSize));
        if (!response.IsSuccessful || response.Content == null)
        {
            return [];
        }

        return _mapper.Map<List<PublicGame>>(response.Content.Items);
    }

    public async Task<List<AccountGameFilterDto>> GetAccountGameFiltersAsync()
    {
        // Asks for the account's filters saved under the "Store" scope and returns the DTOs as
        // they come, without mapping.
        var response = await _accountsApiClient.GetAccountGameFilters("Store");
        if (!response.IsSuccessful || response.Content == null)
        {
            return [];
        }

        return response.Content;
    }

    public async Task<List<AccountGameFilterDto>> GetSuggestedStoreFilter()
    {
        // Reads suggested filters for the "Store" scope from the public API.
        var filters = await _publicApiClient.GetSuggestedStoreFilters("Store");
        if (!filters.IsSuccessful || filters.Content == null)
        {
            return [];
        }

        return filters.Content;
    }

    public async Task<AccountGameFilterDto> SaveStoreFilterAsync(GameFilterViewModel entity)
    {
        // The Id is copied onto the DTO separately, after conversion, so a filter with an existing
        // Id is sent with that Id. The saved DTO is returned, or null on failure.
        var filter = entity.ToDto();
        filter.Id = entity.Id;
        var result = await _accountsApiClient.SaveAccountGameFilter(filter);
        if (!result.IsSuccessful || result.Content == null)
        {
            return null;
        }

        return result.Content;
    }

    /// <summary>
    /// Returns true only for a success status code and ignores any response content.
    /// </summary>
    public async Task<bool> DeleteStoreFilterAsync(GameFilterViewModel entity)
    {
        var result = await _accountsApiClient.DeleteAccountGameFilter(entity.Id);
        return result.IsSuccessStatusCode;
    }
}
