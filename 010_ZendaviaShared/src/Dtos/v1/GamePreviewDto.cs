/*
 * Summarises a game for listings: country and language IDs, cover, name, genre, version, price,
 * optional sale price and original release date.
 */
namespace Zendavia.Shared.Dtos.v1;

public class GamePreviewDto : DtoBase
{
    public long CountryId { get; set; }
    
    public long LanguageId { get; set; }
    
    public string? Cover { get; set; }
    
    public required string Name { get; set; }
    
    public string? Genre { get; set; }
    
    public string? Version { get; set; }
    
    public decimal Price { get; set; }
    
    public decimal? Sale { get; set; }
    
    public DateTime OriginalReleaseDateUtc { get; set; }
}
