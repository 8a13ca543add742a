/*
 * Holds the filters for a game query. Validation caps the free-text search at 512 characters. The
 * source, store type and platform filters stay null unless set, genre IDs are optional, and every
 * boolean flag defaults to false.
 */
using System.ComponentModel.DataAnnotations;
using Zendavia.Shared.Enums;

namespace Zendavia.Shared.Dtos.v1;

public class GameQuery
{
    [MaxLength(512)]
    public string? Search { get; set; }

    public string? FilterType { get; set; }

    public GamePlatformType? SourceFilter { get; set; }
    
    public StoreTypeFilter? StoreTypeFilter { get; set; }
    
    public PlatformType? PlatformType { get; set; }
    
    public long[]? Genres { get; set; }
    public bool Wishlisted { get; set; }
    public bool Hidden { get; set; }
    public bool IncludeHidden { get; set; }
    public bool Favorite { get; set; }
    public bool HasMods { get; set; }
}
