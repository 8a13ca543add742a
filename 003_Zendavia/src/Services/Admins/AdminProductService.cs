/*
 * Forwards one admin call that links a product as a version of another.
 */
using Zendavia.ApiClients;

namespace Zendavia.Services.Admins;
/// <summary>
/// Admin service for managing product versions.
/// </summary>
public class AdminProductService : IAdminProductService
{
    private readonly IAdminApiClient _adminApiClient;

    public AdminProductService(IAdminApiClient adminApiClient)
    {
        _adminApiClient = adminApiClient;
    }

    /// <summary>
    /// Returns whether the status code indicated success; the response body is not read.
    /// </summary>
    public async Task<bool> AssignProductAsVersionOfOtherProduct(long parentId, long versionId)
    {
        var response = await _adminApiClient.AssignProductAsVersionOfOtherProduct(parentId, versionId);
        return response.IsSuccessStatusCode;
    }
}
