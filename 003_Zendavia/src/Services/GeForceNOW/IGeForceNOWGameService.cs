/*
 * Reads GeForce NOW games, either one by id or a page at a time filtered by a game query.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Zendavia.Models;
using Zendavia.Models.GeForceNOW;
using Zendavia.Shared.Dtos.v1;
using Zendavia.Shared.Enums;

namespace Zendavia.Services.GeForceNOW;

public interface IGeForceNOWGameService
{
    Task<GeForceNOWGame> Get(long id);
    Task<List<GeForceNOWGame>> GetPaginated(GameQuery filter, PaginationFilter paginationFilter);
}
