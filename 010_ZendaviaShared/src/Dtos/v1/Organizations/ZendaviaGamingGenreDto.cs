/*
 * Tracked genre link that adds an integer Power to the genre id.
 */
namespace Zendavia.Shared.Dtos.v1.Organizations;

public class ZendaviaGamingGenreDto : TrackedDtoBase
{
    public int Power { get; set; }
    public long GamingGenreId { get; set; }
}
