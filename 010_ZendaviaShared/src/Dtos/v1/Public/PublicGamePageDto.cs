/*
 * Public game page: required name and description, background images, developer, publisher and
 * media lists, a Wishlisted flag, and pricing.
 */
namespace Zendavia.Shared.Dtos.v1.Public;

public class PublicGamePageDto : DtoBase {
    public long OrganizationId { get; set; }
    public required string Name { get; set; }
    public required string Description { get; set; }
    public string? Background { get; set; }
    public string? BackgroundTitleCard { get; set; }
    public List<DeveloperDto> Developers { get; set; } = [];
    public List<PublisherDto> Publishers { get; set; } = [];
    public List<GameMediumDto> Media { get; set; } = [];
    public bool Wishlisted { get; set; }
    public decimal Price { get; set; }
    /// <summary>
    /// Null means no sale price is set, while Price always holds a value.
    /// </summary>
    public decimal? Sale { get; set; }
}
