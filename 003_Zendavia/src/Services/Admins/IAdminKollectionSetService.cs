/*
 * Manages a three-level hierarchy for admins: kollection sets, the kollections in a set, and the
 * games in a kollection. Each level has reads and writes keyed by its parent's id. Sets also have
 * a preview, a platform-specific read and banner upload.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Zendavia.Models;
using Zendavia.Models.Admins;
using Zendavia.Models.Admins.KollectionSets;
using Zendavia.Models.Kollections;
using Zendavia.Shared.Dtos.v1;

namespace Zendavia.Services.Admins;

public interface IAdminKollectionSetService
{
    // --- Preview & Sets ---
    Task<KollectionSet> GetKollectionSetPreview(long kollectionSetId);
    Task<List<AdminKollectionSet>> GetEnabledKollectionSets(bool? isMobile = null);
    /// <summary>
    /// Takes a required mobile flag, while the other set reads make it optional and default it to
    /// null.
    /// </summary>
    Task<List<AdminKollectionSet>> GetKollectionSetsForPlatform(bool isMobile);
    Task<List<AdminKollectionSet>> GetKollectionSetsPaginated(PaginationFilter paginationFilter, bool? isMobile = null);
    Task<AdminKollectionSet> CreateKollectionSet(AdminKollectionSet set);
    Task<bool> UpdateKollectionSets(List<AdminKollectionSet> sets);
    Task<bool> DeleteKollectionSet(AdminKollectionSet set);
    Task<AdminKollectionSet> UploadBanner(AdminKollectionSet set, FileUpload upload);

    // --- Kollections ---
    Task<List<AdminKollection>> GetEnabledKollections(long kollectionSetId);
    Task<List<AdminKollection>> GetKollectionsPaginated(long kollectionSetId, PaginationFilter paginationFilter);
    /// <summary>
    /// Every kollection call names its owning set id along with the kollection.
    /// </summary>
    Task<AdminKollection> CreateKollection(long kollectionSetId, AdminKollection kollection);
    Task<bool> UpdateKollections(long kollectionSetId, List<AdminKollection> kollections);
    Task<bool> DeleteKollection(long kollectionSetId, AdminKollection kollection);

    // --- Kollection Games ---
    Task<List<AdminKollectionGame>> GetKollectionGames(long kollectionId);
    Task<bool> CreateKollectionGames(long kollectionId, List<AdminKollectionGame> games);
}
