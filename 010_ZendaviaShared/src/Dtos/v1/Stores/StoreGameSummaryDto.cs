/*
 * Store-side game summary: organization, name and summary text, background, cover and title card
 * images, genre and player mode lists, white-label and wishlist flags, price with optional sale,
 * and release, preview and preorder dates.
 */
namespace Zendavia.Shared.Dtos.v1.Stores;

public class StoreGameSummaryDto : DtoBase {
    public long OrganizationId { get; set; }
    public required string Name { get; set; }
    public string? Summary { get; set; }
    public string? Background { get; set; }
    public string? BackgroundTitleCard { get; set; }
    public string? Cover { get; set; }
    public string? CoverDouble { get; set; }
    public string? CoverTriple { get; set; }
    public string? TitleCard { get; set; }
    public List<string> Genres { get; set; } = [];
    public List<string> PlayerModes { get; set; } = [];
    public bool WhiteLabeled { get; set; }
    public bool Wishlisted { get; set; }
    public decimal Price { get; set; }
    public decimal? Sale { get; set; }
    /// <summary>
    /// These dates are non-nullable, so an unset one reads DateTime.MinValue rather than null,
    /// unlike Sale.
    /// </summary>
    public DateTime ReleaseDateUtc { get; set; }
    public DateTime PreviewDateUtc { get; set; }
    public DateTime PreorderDateUtc { get; set; }
}
