/*
 * Sets where one game sorts among the recommendations for one country.
 */
namespace Zendavia.Shared.Dtos.v1.Admins;

public class UpdateRecommendedGameDto
{
    public long ZendaviaGameId { get; set; }
    public long CountryId { get; set; }
    public int SortOrder { get; set; }
}
