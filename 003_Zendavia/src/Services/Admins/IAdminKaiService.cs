/*
 * Manages kai queries by query type for admins. It offers paged reads within an optional date
 * range and lists enabled queries. It also fetches, creates, updates in bulk and deletes queries,
 * and uploads images.
 */
using Zendavia.Models.Admins;
using Zendavia.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Zendavia.Shared.Dtos.v1;

namespace Zendavia.Services.Admins;

public interface IAdminKaiService
{
    /// <summary>
    /// Both date bounds default to null.
    /// </summary>
    Task<List<AdminKaiQuery>> GetKaiQueries(PaginationFilter paginationFilter, string queryType, DateTime? minDate = null, DateTime? maxDate = null);
    Task<List<AdminKaiQuery>> GetEnabledQueries(string queryType);
    
    Task<AdminKaiQuery> GetKaiQuery(AdminKaiQuery entity);
    Task<AdminKaiQuery> CreateQuery(AdminKaiQuery entity);
    Task<AdminKaiQuery> UploadImage(AdminKaiQuery entity, FileUpload upload);
    Task<bool> UpdateKaiQueries(List<AdminKaiQuery> entity);
    Task<bool> DeleteQuery(AdminKaiQuery entity);
}
