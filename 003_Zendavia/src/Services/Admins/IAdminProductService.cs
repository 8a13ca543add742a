/*
 * Assigns one product as a version of a parent product and reports success.
 */
using Zendavia.Models.Admins;
using Zendavia.Models;
using System.Threading.Tasks;

namespace Zendavia.Services.Admins;

public interface IAdminProductService
{
    Task<bool> AssignProductAsVersionOfOtherProduct(long parentId, long versionId); 
}
