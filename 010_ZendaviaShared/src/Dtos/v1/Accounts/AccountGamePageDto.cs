/*
 * Holds what an account sees on one game page: organization, name, description, optional
 * background images, developer, publisher and media lists that start empty, wishlist state and
 * pricing.
 */
namespace Zendavia.Shared.Dtos.v1.Accounts;

public class AccountGamePageDto : DtoBase
{
    public long OrganizationId { get; set; }
    public required string Name { get; set; }
    public required string Description { get; set; }
    public string? Background { get; set; }
    public string? BackgroundTitleCard { get; set; }
    public List<DeveloperDto> Developers { get; set; } = new();
    public List<PublisherDto> Publishers { get; set; } = new();
    public List<GameMediumDto> Media { get; set; } = new();
    public bool Wishlisted { get; set; }
    public decimal Price { get; set; }
    /// <summary>
    /// Sale is nullable beside Price, so a missing sale value stays distinct from a sale of zero.
    /// </summary>
    public decimal? Sale { get; set; }
}
