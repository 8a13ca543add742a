/*
 * Handles product builds for admins. It lists builds per product one page at a time. It creates a
 * build from a version, a directory path and an executable path, uploads from a directory for an
 * existing build, and deletes a build by id.
 */
using Zendavia.Models;
using Zendavia.Models.Admins;
using Zendavia.Shared.Dtos.v1.Admins;
using Zendavia.Shared.Exceptions;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zendavia.Services.Admins;

public interface IAdminProductBuildService
{
    /// <summary>
    /// Returns the builds together with the pagination filter as a tuple.
    /// </summary>
    Task<(List<AdminProductBuild>, PaginationFilter)> GetAllForProduct(
        long productId,
        PaginationFilter paginationFilter);

    Task Create(
        string productName,
        long productId,
        string version, 
        string directoryPath, 
        string executablePath);

    Task UploadForExistingBuild(
        string productName,
        AdminProductBuild entity, 
        string directoryPath,
        string executablePath
        );

    /// <summary>
    /// Its result type is ZendaviaException, so the outcome comes back as a value for the caller to
    /// inspect.
    /// </summary>
    Task<ZendaviaException> Delete(long productBuildId);
}
