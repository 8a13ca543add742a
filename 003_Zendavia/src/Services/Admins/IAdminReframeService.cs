/*
 * Reads reframe renders one page at a time, records a verdict with a note on a render, and sets a
 * hold with a reason on a source.
 */
using Zendavia.Shared.Dtos.v1;
using Zendavia.Shared.Dtos.v1.Admins.Reframe;
using Zendavia.Shared.Enums;
using System.Threading.Tasks;

namespace Zendavia.Services.Admins;

public interface IAdminReframeService
{
    Task<PaginationDto<AdminReframeRenderDto>> GetRendersAsync(ReframeQueueQuery query);
    Task<AdminReframeActionResult> DecideAsync(long renderId, ReframeVerdict verdict, string note);
    Task<AdminReframeActionResult> SetHoldAsync(long sourceId, string hold, string reason);
}
