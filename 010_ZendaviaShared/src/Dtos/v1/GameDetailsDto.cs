/*
 * Carries the full detail view of one game: name, description, release date, artwork references,
 * media, credits, classification lists, parental rating, mod support, and the ownership, tracking
 * and inventory source data. Every collection starts as an empty list, so a new instance can be
 * iterated without null checks. The single-object references stay null until they are assigned.
 */
using Zendavia.Shared.Dtos.v1.Accounts;
using Zendavia.Shared.Dtos.v1.Accounts.Inventories;

namespace Zendavia.Shared.Dtos.v1;

public class GameDetailsDto: DtoBase
{
    public required string Name { get; set; }

    public string? Description { get; set; }
    
    public DateTime? ReleaseDateUtc { get; set; }

    /// <summary>
    /// Sits beside the nullable ReleaseDateUtc but defaults to an empty string, so it always holds
    /// text even when no parsed date exists.
    /// </summary>
    public string RawReleaseDate { get; set; } = string.Empty;
    
    public string? Background { get; set; }

    public string? BackgroundTitleCard { get; set; }
    
    public string? Cover { get; set; }
    
    public string? Icon { get; set; }
    
    public string? TitleCard { get; set; }
    
    public ICollection<GameMediumDto> Media { get; set; } = new List<GameMediumDto>();
    
    public ICollection<DeveloperDto> Developers { get; set; } = new List<DeveloperDto>();
    
    public ICollection<PublisherDto> Publishers { get; set; } = new List<PublisherDto>();

    public ICollection<GamingGenreDto> Genres { get; set; } = new List<GamingGenreDto>();

    public ICollection<GamingPlayerModeDto> PlayerModes { get; set; } = new List<GamingPlayerModeDto>();
    
    public ICollection<GamingVibeDto> Vibes { get; set; } = new List<GamingVibeDto>();
    
    public ICollection<GamingTagDto> Tags { get; set; } = new List<GamingTagDto>();

    public ParentalRatingDto? Rating { get; set; }

    public bool ModSupport { get; set; }
    
    public GameOwnershipDto? Ownership { get; set; }
    
    public GameTrackingOptionsDto? TrackingOptions { get; set; }

    public ICollection<InventoryGameSourceDto> Sources { get; set; } = new List<InventoryGameSourceDto>();
}
