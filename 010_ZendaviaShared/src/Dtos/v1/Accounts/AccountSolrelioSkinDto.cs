/*
 * Describes a skin as seen by an account: a required name and description, optional image fields,
 * start and end dates, an Owned flag with a nullable claim time, and app themes.
 */
namespace Zendavia.Shared.Dtos.v1.Accounts;

public class AccountSolrelioSkinDto : DtoBase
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
    public DateTime StartDate { get; set; }
    public DateTime EndDate { get; set; }
    public bool Owned { get; set; }
    public DateTime? ClaimedAt { get; set; }
    /// <summary>
    /// AppThemes starts as an empty list, so callers can add themes without a null check.
    /// </summary>
    public List<SolrelioAppThemeDto> AppThemes { get; set; } = new List<SolrelioAppThemeDto>();
}
