/*
 * Store listing entry with organization, name, cover, developer and publisher collections, price
 * with optional sale, and three dates.
 */
namespace Zendavia.Shared.Dtos.v1.Public;

public class PublicStoreGameDto : DtoBase {
    public long OrganizationId { get; set; }
    public required string Name { get; set; }
    public string? Cover { get; set; }
    public ICollection<DeveloperDto> Developers { get; set; } = [];
    public ICollection<PublisherDto> Publishers { get; set; } = [];
    public decimal Price { get; set; }
    public decimal? Sale { get; set; }
    /// <summary>
    /// These dates are non-nullable and read DateTime.MinValue when unset.
    /// </summary>
    public DateTime ReleaseDateUtc { get; set; }
    public DateTime PreviewDateUtc { get; set; }
    public DateTime PreorderDateUtc { get; set; }
}
