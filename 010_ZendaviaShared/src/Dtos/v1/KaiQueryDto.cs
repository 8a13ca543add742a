/*
 * Describes one query entry with required query text, title and type, plus optional sort order,
 * image and daily date.
 */
namespace Zendavia.Shared.Dtos.v1;

public class KaiQueryDto : DtoBase
{
    public required string Query { get; set; }
    
    public required string Title { get; set; }
    
    public long? SortOrder { get; set; }
    
    public string? Image { get; set; }
    
    public DateTime? DailyDate { get; set; }
    
    public required string Type { get; set; }
}
