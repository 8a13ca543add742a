/*
 * Reads inventory games one at a time or in pages, gets a download address for an inventory game
 * on a given platform, and pages streamable games using a game query plus pagination.
 */
using Zendavia.Enums;
using Zendavia.Shared.Dtos.v1;
using Zendavia.Shared.Dtos.v1.Accounts;
using Refit;

namespace Zendavia.ApiClients;

public interface ILibraryApiClient
{
    [Get("/games/inventory/{id}")]
    Task<ApiResponse<EntitlementGameDto>> GetLibraryGameById(long id);
    
    /// <summary>
    /// Refit leaves null query values out, so with both flags unset neither key is sent.
    /// </summary>
    [Get("/games/inventory")]
    Task<ApiResponse<PaginationDto<EntitlementGameDto>>> GetLibraryGames(
        [Query] PaginationQuery query,
        [Query] bool? hidden = null,
        [Query] bool? includeHidden = null,
        CancellationToken cancellationToken = default);

    [Get("/games/inventory/{id}/download")]
    Task<ApiResponse<string>> GetInventoryDownloadUrl(long id, [Query] PlatformType platformType);
    
    [Get("/games/streamable")]
    Task<ApiResponse<PaginationDto<StreamableGameDto>>> GetStreamableGames(
        [Query] GameQuery query,
        [Query] PaginationQuery pagination,
        CancellationToken cancellationToken = default);
}
