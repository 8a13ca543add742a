/*
 * Describes one game inside a collection: name, description, product ID, sort position, artwork
 * references, an optional parental rating, and lists of sources, developers, links, media and
 * videos. Media and Videos share the GameMediumDto shape. Every list starts empty, so consumers
 * can iterate it without a null check unless a caller assigns null.
 */
using Zendavia.Shared.Dtos.v1.Accounts.Inventories;

namespace Zendavia.Shared.Dtos.v1;

public class KollectionGameDto : DtoBase
{
    public required string Name { get; set; }
    
    public string? Description { get; set; }
    
    public long ProductId { get; set; }
    
    public long SortOrder { get; set; }
    
    public string? Cover { get; set; }
    
    public string? BackgroundTitleCard { get; set; }
    
    public string? Icon { get; set; }
    
    public string? Background { get; set; }
    
    public ParentalRatingDto? Rating { get; set; }
    
    public ICollection<InventoryGameSourceDto> Sources { get; set; } = new List<InventoryGameSourceDto>();
    
    public ICollection<DeveloperDto> Developers { get; set; } = new List<DeveloperDto>();
    
    public ICollection<GameLinkDto> Links { get; set; } = new List<GameLinkDto>();
    
    public ICollection<GameMediumDto> Media { get; set; } = new List<GameMediumDto>();
    
    public ICollection<GameMediumDto> Videos { get; set; } = new List<GameMediumDto>();
}
