/*
 * Reads suggested games and creates a list of them, returning the resulting list.
 */
using Zendavia.Models.Admins;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zendavia.Services.Admins;

public interface IAdminSuggestedGameService
{
    Task<List<AdminSuggestedGame>> Get();
    Task<List<AdminSuggestedGame>> Create(List<AdminSuggestedGame> entity);
}
