/*
 * Player mode link update on DtoBase, holding only the mode id.
 */
namespace Zendavia.Shared.Dtos.v1.Organizations;


public class UpdateZendaviaGamingPlayerModeDto : DtoBase
{
    public long GamingPlayerModeId { get; set; }
}
