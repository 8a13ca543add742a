/*
 * Tracked player mode link holding only the mode id.
 */
namespace Zendavia.Shared.Dtos.v1.Organizations;

public class ZendaviaGamingPlayerModeDto : TrackedDtoBase
{
    public long GamingPlayerModeId { get; set; }
}
