/*
 * Provides create, read, update and delete for product links scoped to a product id. Update and
 * delete address a link by its own id and report success as a bool.
 */
using Zendavia.Models.Admins.ProductLinks;
using System.Collections.Generic;
using System.Runtime.InteropServices.ObjectiveC;
using System.Threading.Tasks;

namespace Zendavia.Services.Admins;

public interface IAdminProductLinkService
{
    Task<List<AdminProductLink>> GetAll(long productId);
    Task<AdminProductLink> Create(long productId, AdminProductLink entity);    
    Task<bool> Update(long productId, long id, AdminProductLink entity); 
    Task<bool> Delete(long productId, long id);
}
