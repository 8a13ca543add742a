/*
 * Updates a visibility request, reporting success, and reseeds the database.
 */
using System.Threading.Tasks;
using Zendavia.Models;

namespace Zendavia.Services.Admins;

public interface IAdminService
{
    Task<bool> UpdateVisibilityRequest(VisibilityRequest visibilityRequest);
    Task ReseedDatabase();
}
