/*
 * A skin with a required name and description, optional image references for several views, a
 * priority, a start and end date, and its app themes. The theme list starts empty.
 */
namespace Zendavia.Shared.Dtos.v1;
#nullable disable
public class SolrelioSkinDto : DtoBase
{
    public required string Name { get; set; }
    
    public required string Description { get; set; }
    
    public string? Background { get; set; }

    public string? Medium { get; set; }

    public string? Avatar { get; set; }

    public string? Preview { get; set; }

    public string? Icon { get; set; }

    public string? IconActive { get; set; }

    public string? TileImage { get; set; }

    public string? MobileCharacter { get; set; }

    public string? MobilePreview { get; set; }

    public long Priority { get; set; }

    public DateTime StartDate { get; set; }

    public DateTime EndDate { get; set; }

    public List<SolrelioAppThemeDto> AppThemes { get; set; } = new();
}
