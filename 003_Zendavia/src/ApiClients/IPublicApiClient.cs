/*
 * Reads public lookup data: kollection sets and their status, kollections, discover-more games,
 * store filters, player modes, countries, genres, languages and the kai query page. Every method
 * is a GET, and none takes a body.
 */
using Zendavia.Models;
using Zendavia.Shared.Dtos.v1;
using Zendavia.Shared.Dtos.v1.Accounts;
using Zendavia.Shared.Dtos.v1.Public;
using Refit;

namespace Zendavia.ApiClients;

public interface IPublicApiClient
{
    [Get("/public/kollection-sets/status")]
    Task<ApiResponse<PublicEventKollectionStatusDto>> GetEventKollectionsStatus();

    [Get("/public/kollection-sets")]
    Task<ApiResponse<KollectionSetDto>> GetEventKollections();

    [Get("/public/kollections")]
    Task<ApiResponse<List<KollectionDto>>> GetKollections();

    /// <summary>
    /// The attribute string fills a path segment and is escaped by default.
    /// </summary>
    [Get("/public/kollections/{attribute}")]
    Task<ApiResponse<FeaturedKollectionDto>> GetKollectionByUniqueAttribute(string attribute);

    [Get("/public/games/{id}/discover")]
    Task<ApiResponse<List<PublicGameDto>>> GetDiscoverMoreGames(long id, [Query] int gameAmount);

    /// <summary>
    /// Unlike the library suggested-filters call, this one has no unescaped query format, so
    /// filterType is percent-encoded.
    /// </summary>
    [Get("/public/store/games/suggested-filters")]
    Task<ApiResponse<List<AccountGameFilterDto>>> GetSuggestedStoreFilters([Query] string filterType);

    [Get("/player_modes")]
    Task<ApiResponse<List<GamingPlayerMode>>> GetPlayerModes();

    [Get("/countries")]
    Task<ApiResponse<List<Country>>> GetCountries();
    
    [Get("/genres")]
    Task<ApiResponse<List<GamingGenreDto>>> GetGenres();

    [Get("/public/kai")]
    Task<ApiResponse<KaiQueryPageDto>> GetKaiQueries();

    [Get("/languages")]
    Task<ApiResponse<List<Language>>> GetLanguages();
}
