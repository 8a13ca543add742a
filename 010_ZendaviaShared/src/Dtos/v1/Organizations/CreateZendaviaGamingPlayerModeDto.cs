/*
 * Create body linking a product to a player mode by id.
 */
namespace Zendavia.Shared.Dtos.v1.Organizations;

public class CreateZendaviaGamingPlayerModeDto
{
    public long GamingPlayerModeId { get; set; }
}
