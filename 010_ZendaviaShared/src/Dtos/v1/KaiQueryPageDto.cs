/*
 * Groups an optional daily query with optional lists of plain queries and image queries.
 */
namespace Zendavia.Shared.Dtos.v1;

public class KaiQueryPageDto
{
    public KaiQueryDto? DailyQuery { get; set; }
    
    public List<KaiQueryDto>? PlainQueries { get; set; }
    
    public List<KaiQueryDto>? ImageQueries { get; set; }
}
