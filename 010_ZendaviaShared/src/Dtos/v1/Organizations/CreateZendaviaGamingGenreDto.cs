/*
 * Create body linking a product to a genre by GamingGenreId.
 */
namespace Zendavia.Shared.Dtos.v1.Organizations;

public class CreateZendaviaGamingGenreDto
{
    public long GamingGenreId { get; set; }
}
