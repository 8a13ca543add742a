/*
 * Declares Refit HTTP calls for listing and fetching solrelio skins, adding one by id, and setting
 * one on an account role.
 */
using Zendavia.Shared.Dtos.v1.Accounts;
using Refit;

namespace Zendavia.ApiClients;

public interface IAccountSkinsApiClient
{
    [Get("/solrelio-skins")]
    Task<ApiResponse<List<AccountSolrelioSkinDto>>> GetAll();

    [Get("/solrelio-skins/{solrelioSkinId}")]
    Task<ApiResponse<AccountSolrelioSkinDto>> GetById(long solrelioSkinId);

    [Post("/inventory-solrelio-skins/{solrelioSkinId}")]
    Task<IApiResponse> Create(long solrelioSkinId);

    /// <summary>
    /// Refit sends the request object's properties as query-string parameters, not as a body.
    /// </summary>
    [Post("/account-roles/solrelio-skin/{solrelioSkinId}")]
    Task<IApiResponse> SetSolrelioSkin(long solrelioSkinId, [Query] AccountRoleRequestDto request);
}
