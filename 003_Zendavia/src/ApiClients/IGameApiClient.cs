/*
 * Declares the game HTTP routes: per-game flag toggles, default launchers, play history, details
 * and mods, suggestions, search, game sessions and the library. Refit builds each request from the
 * method's attributes. Route placeholders take values from arguments or from properties of a
 * passed object, [Query] objects become query parameters, and [Body] objects become the request
 * content. Methods that return ApiResponse or IApiResponse hand a failed status back to the caller
 * instead of throwing.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Zendavia.Models.Accounts;
using Zendavia.Models.Accounts.Inventories;
using Zendavia.Models.Stores;
using Zendavia.Shared.Dtos.v1;
using Zendavia.Shared.Dtos.v1.Accounts;
using Zendavia.Shared.Dtos.v1.Accounts.GeForceNOW;
using Zendavia.Shared.Dtos.v1.Accounts.Library;
using Zendavia.Shared.Dtos.v1.Compatibility;
using Zendavia.Shared.Dtos.v1.Playtime;
using Zendavia.Shared.Dtos.v1.Products;
using Zendavia.Shared.Dtos.v1.Gamers.Mods;
using Zendavia.Shared.Dtos.v1.Public;
using Zendavia.Shared.Dtos.v1.Organizations;
using Zendavia.Shared.Dtos.v1.Stores;
using Refit;

namespace Zendavia.ApiClients;

// Represents the native-app API client for game endpoints. Shared interfaces currently use Refit attributes.
public interface IGameApiClient
{
    /// <summary>
    /// Returns a bare Task, so a failed status surfaces as an exception rather than a response to
    /// inspect; the same holds for the five toggles below and the two default-launcher setters.
    /// </summary>
    [Post("/games/{gameId}/favorite")]
    Task ToggleFavoritedGame(long gameId);

    [Post("/games/{gameId}/streaming-favorite")]
    Task ToggleStreamingFavoriteGame(long gameId);

    [Post("/games/{gameId}/hidden")]
    Task ToggleHiddenGame(long gameId);

    [Post("/games/{gameId}/streaming-hidden")]
    Task ToggleStreamingHiddenGame(long gameId);

    [Post("/games/{gameId}/has-mods")]
    Task ToggleHasModsGame(long gameId);

    [Post("/games/{gameId}/streaming-has-mods")]
    Task ToggleStreamingHasModsGame(long gameId);

    /// <summary>
    /// The path reads ProductId and the platform query value reads InternalName, both from
    /// properties of the passed source object; the streaming variant below reads the same two
    /// properties.
    /// </summary>
    [Post("/games/{source.ProductId}/default-launcher?platform={source.InternalName}")]
    Task SetInventoryGameDefaultSource(InventoryGameSource source);

    [Post("/games/{source.ProductId}/streaming-default-launcher?platform={source.InternalName}")]
    Task SetInventoryGameStreamingDefaultSource(InventoryGameSource source);

    [Get("/games/recent/history")]
    Task<ApiResponse<List<AccountProductHistoryGame>>> GetContinueExploring();

    /// <summary>
    /// The game id goes in the path, while the update DTO is serialized as the request body.
    /// </summary>
    [Patch("/games/recent/visibility/{gameId}")]
    Task<IApiResponse> ToggleRecentlyPlayedVisibility(long gameId, [Body] UpdateRecentlyPlayedDto dto);

    /// <summary>
    /// The path id and the action query value are read from the history object's ProductId and
    /// ActionType.
    /// </summary>
    [Post("/games/{history.ProductId}/history?action={history.ActionType}")]
    Task<ApiResponse<AccountProductHistory>> CreateAccountProductHistory(AccountProductHistory history);

    [Delete("/games/{productId}/history")]
    Task<IApiResponse> DeleteAccountProductHistory(long productId);

    /// <summary>
    /// The pagination object's public properties are flattened into separate query parameters.
    /// </summary>
    [Get("/games/suggested")]
    Task<ApiResponse<PaginationDto<RecommendedGame>>> GetSuggestedGames([Query] PaginationQuery query);

    [Get("/games/{id}/details")]
    Task<ApiResponse<GameDetailsDto>> GetGameDetails(long id);

    [Get("/games/{id}/recommended")]
    Task<ApiResponse<List<DetailedRecommendedGameDto>>> GetDetailedRecommendations(long id);

    [Get("/games/{id}/details/mods")]
    Task<ApiResponse<GameDetailsModsDto>> GetDetailedMods(long id);

    [Get("/games/{id}/mods/{modid}")]
    Task<ApiResponse<GameModDetailsDto>> GetModDetails(long id, long modId);

    [Get("/games/bookmarked")]
    Task<IApiResponse<PaginationDto<PublicGameDto>>> GetBookmarkedGames([Query] PaginationQuery query);

    [Post("/game-sessions/{entitlementId}")]
    Task<ApiResponse<GameSessionDto>> CreateGameSession(long entitlementId);

    /// <summary>
    /// The unescaped format writes filterType into the query string as given, with no
    /// percent-encoding, so reserved characters in it reach the server unchanged.
    /// </summary>
    [Get("/games/suggested-filters")]
    [QueryUriFormat(UriFormat.Unescaped)]
    Task<ApiResponse<List<AccountGameFilterDto>>> GetSuggestedLibraryFilters([Query] string filterType);

    /// <summary>
    /// The search text is a path segment, which Refit escapes by default, so a slash in it stays
    /// part of the term.
    /// </summary>
    [Get("/games/search/{search}")]
    Task<ApiResponse<PublicSearchDto>> SearchGames(string search, [Query] PaginationQuery pagination);

    /// <summary>
    /// Refit uses the CancellationToken as the request's cancellation signal rather than as a query
    /// value, so callers can abandon a stale quick search.
    /// </summary>
    [Get("/games/quick-search/{search}")]
    Task<ApiResponse<List<PublicGameSearchDto>>> QuickSearch(string search, CancellationToken cancellationToken);

    [Get("/games/GeForceNOW/{id}")]
    Task<ApiResponse<GeForceNOWGameDto>> GetGeForceNowGame(long id);

    /// <summary>
    /// Both query objects are flattened into one query string.
    /// </summary>
    [Get("/games/GeForceNOW")]
    Task<ApiResponse<PaginationDto<GeForceNOWGameDto>>> GetGeForceNowGames(
        [Query] PaginationQuery pagination, [Query] GameQuery query);

    [Get("/games/recent/{organizationId}")]
    Task<ApiResponse<EntitlementGameDto>> GetRecentlyPlayed(long organizationId);

    // Library entitlements, foreign games, launch information and play sessions.
    [Get("/games/library")]
    Task<ApiResponse<List<LibraryEntitlementDto>>> GetLibrary(CancellationToken cancellationToken);

    [Get("/games/library/gifted")]
    Task<ApiResponse<List<LibraryEntitlementDto>>> GetGiftedLibrary(CancellationToken cancellationToken);

    [Get("/games/library/{gameId}")]
    Task<ApiResponse<LibraryGameDetailDto>> GetLibraryGame(int gameId);

    [Post("/games/foreign")]
    Task<ApiResponse<StoreForeignGameResponseDto>> StoreForeignGame([Body] StoreForeignGameDto dto);

    [Post("/games/{gameId}/hide")]
    Task<IApiResponse> HideFromLibrary(int gameId);

    [Post("/games/{gameId}/unhide")]
    Task<IApiResponse> UnhideFromLibrary(int gameId);

    [Get("/games/entitlements/{entitlementId}/launch-information")]
    Task<ApiResponse<PublicLaunchInformationDto>> GetPublicLaunchInformation(long entitlementId);

    [Delete("/games/entitlements/{entitlementId}/launch-information")]
    Task<IApiResponse> DeletePublicLaunchInformation(long entitlementId);

    [Get("/games/entitlements/{entitlementId}/play-sessions")]
    Task<ApiResponse<List<PlaySessionDto>>> GetPlaySessions(long entitlementId);
}
