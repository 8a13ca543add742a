using Zendavia.ApiClients;
using Zendavia.Extensions;
using Zendavia.Models;
using MapsterMapper;
using Zendavia.Shared.Dtos.v1;
using Zendavia.Shared.Dtos.v1.Admins;

namespace Zendavia.Services.Admins;

/// <summary>
/// This is the prospective games service, it allows for the administing of prospective games.
/// </summary>
public class ProspectiveGamesService : IProspectiveProductsService
{
    private readonly IMapper _mapper;
    private readonly IAdminApiClient _adminApiClient;

    /// <summary>
    /// Initializes a new instance of the <see cref="ProspectiveGamesService"/> class.
    /// </summary>
    /// <param name="mapper">The mapper.</param>
    /// <param name="adminApiClient">The admin API client.</param>
    public ProspectiveGamesService(IMapper mapper, IAdminApiClient adminApiClient)
    {
        _mapper = mapper;
        _adminApiClient = adminApiClient;
    }

    /// <summary>
    /// This gets the possible games.
    /// </summary>
    /// <returns>The list of possible games.</returns>
    public async Task<List<ProspectiveExternalProduct>> GetGames(PaginationFilter paginationFilter)
    {
        // The filter is mapped to a query for the request and later updated from the response, so
        // it is read and then written in that order.
        var paginationQuery = _mapper.Map<PaginationQuery>(paginationFilter);
        var response = await _adminApiClient.GetProspectiveGames(paginationQuery);
        if (!response.IsSuccessful || response.Content is null)
            return [];

        // This second null check repeats the one above and can never fail.
        var content = response.Content;
        if (content is null)
            return [];

        // Copies the server's paging totals back into the caller's filter, so the same filter
        // object reflects the page that was just loaded.
        paginationFilter.ApplyFrom(content);
        // Only the items of the current page are returned; totals live on the filter.
        return _mapper.Map<List<ProspectiveExternalProduct>>(content.Items);
    }

    /// <summary>
    /// Searches the possible games.
    /// </summary>
    /// <param name="search">The string to search for.</param>
    /// <returns>The list of possible games.</returns>
    public async Task<List<ProspectiveExternalProduct>> SearchGames(string search)
    {
        // Search is not paged, and does not touch any pagination filter.
        var response = await _adminApiClient.SearchProspectiveGames(search);
        if (!response.IsSuccessful || response.Content is null)
            return [];

        return _mapper.Map<List<ProspectiveExternalProduct>>(response.Content);
    }

    /// <summary>
    /// This gets the possible provider games.
    /// </summary>
    /// <returns>The list of possible games.</returns>
    public async Task<List<ProspectiveExternalProviderProduct>> GetProviderGames(PaginationFilter paginationFilter)
    {
        // Same flow as GetGames, but for provider products.
        var paginationQuery = _mapper.Map<PaginationQuery>(paginationFilter);
        var response = await _adminApiClient.GetProspectiveProviderGames(paginationQuery);
        if (!response.IsSuccessful || response.Content is null)
            return [];

        // The filter is updated before mapping, so a mapping failure still leaves the paging
        // totals updated.
        paginationFilter.ApplyFrom(response.Content);
        return _mapper.Map<List<ProspectiveExternalProviderProduct>>(response.Content.Items);
    }

    /// <summary>
    /// Searches the possible provider games.
    /// </summary>
    /// <param name="search">The string to search for.</param>
    /// <returns>The list of possible games.</returns>
    public async Task<List<ProspectiveExternalProviderProduct>> SearchProviderGames(string search)
    {
        // A failed request and no matches both return an empty list.
        var response = await _adminApiClient.SearchProspectiveProviderGames(search);
        if (!response.IsSuccessful || response.Content is null)
            return [];

        return _mapper.Map<List<ProspectiveExternalProviderProduct>>(response.Content);
    }

    /// <summary>
    /// This denies the given game.
    /// </summary>
    /// <param name="game">The game to deny.</param>
    /// <returns>If the endpoint is successful or not.</returns>
    public async Task<bool> Deny(ProspectiveExternalProduct game)
    {
        // Only the Id is sent; the rest of the product object is not used.
        var response = await _adminApiClient.DenyProspectiveExternalProduct(game.Id);

        return response.IsSuccessStatusCode;
    }

    /// <summary>
    /// This adds the new game from the prospective game.
    /// </summary>
    /// <param name="game">The game to add.</param>
    /// <returns>If the endpoint is successful or not.</returns>
    public async Task<bool> AcceptNew(ProspectiveExternalProduct game)
    {
        // Creates a new store game from this prospective product; the result is only a success
        // flag, not the new game.
        var response = await _adminApiClient.AcceptNewProspectiveExternalProduct(game.Id);

        return response.IsSuccessStatusCode;
    }

    /// <summary>
    /// This accepts the prospective game and sets it to the existing Zendavia game.
    /// </summary>
    /// <param name="game">The game to accept.</param>
    /// <param name="gameId">The game the accepted game will be associated with.</param>
    /// <returns>If the endpoint is successful or not.</returns>
    public async Task<bool> AcceptExisting(ProspectiveExternalProduct game, long gameId)
    {
        // Links the prospective product to the existing game gameId rather than creating a new
        // one.
        var response = await _adminApiClient.AcceptExistingProspectiveExternalProduct(game.Id, gameId);

        return response.IsSuccessStatusCode;
    }

    /// <summary>
    /// This denies the given provider game.
    /// </summary>
    /// <param name="game">The game to deny.</param>
    /// <returns>If the endpoint is successful or not.</returns>
    public async Task<bool> Deny(ProspectiveExternalProviderProduct game)
    {
        var response = await _adminApiClient.DenyProspectiveExternalProviderProduct(game.Id);

        return response.IsSuccessStatusCode;
    }

    /// <summary>
    /// This adds the new game from the prospective game.
    /// </summary>
    /// <param name="game">The game to add.</param>
    /// <returns>If the endpoint is successful or not.</returns>
    public async Task<bool> AcceptNew(ProspectiveExternalProviderProduct game)
    {
        // The provider variant takes the same actions against the provider endpoints.
        var response = await _adminApiClient.AcceptNewProspectiveExternalProviderProduct(game.Id);

        return response.IsSuccessStatusCode;
    }

    /// <summary>
    /// This accepts the prospective game and sets it to the existing Zendavia game.
    /// </summary>
    /// <param name="game">The game to accept.</param>
    /// <param name="gameId">The game the accepted game will be associated with.</param>
    /// <returns>If the endpoint is successful or not.</returns>
    public async Task<bool> AcceptExisting(ProspectiveExternalProviderProduct game, long gameId)
    {
        // gameId is the existing store game to link the provider product to.
        var response = await _adminApiClient.AcceptExistingProspectiveExternalProviderProduct(game.Id, gameId);

        return response.IsSuccessStatusCode;
    }
}
