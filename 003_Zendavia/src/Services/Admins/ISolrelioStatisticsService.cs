/*
 * Fetches one Solrelio statistics DTO, taking no arguments.
 */
using Zendavia.Shared.Dtos.v1.Admins;
using System.Threading.Tasks;

namespace Zendavia.Services.Admins;

public interface ISolrelioStatisticsService
{
    Task<SolrelioStatisticsDto> GetCounts();
}
