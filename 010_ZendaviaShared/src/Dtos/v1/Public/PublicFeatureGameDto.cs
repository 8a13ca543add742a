/*
 * Game nested in PublicFeaturedDto: organization, cover variants, white-label flag, price with
 * optional sale, and three dates.
 */
namespace Zendavia.Shared.Dtos.v1.Public;

public class PublicFeatureGameDto {
    public long OrganizationId { get; set; }
    public required string Name { get; set; }
    public string? Cover { get; set; }
    public string? CoverDouble { get; set; }
    public string? CoverTriple { get; set; }
    public bool WhiteLabeled { get; set; }
    public decimal Price { get; set; }
    public decimal? Sale { get; set; }
    /// <summary>
    /// These dates are non-nullable, so an unset date reads DateTime.MinValue.
    /// </summary>
    public DateTime ReleaseDateUtc { get; set; }
    public DateTime PreviewDateUtc { get; set; }
    public DateTime PreorderDateUtc { get; set; }
}
