/*
 * Holds a game's store listing for an account: organization, name, cover, developer and publisher
 * collections that start empty, price with an optional sale, and three UTC dates.
 */
namespace Zendavia.Shared.Dtos.v1.Accounts;

public class AccountStoreGameDto : DtoBase
{
    public long OrganizationId { get; set; }
    public required string Name { get; set; }
    public string? Cover { get; set; }
    public ICollection<DeveloperDto> Developers { get; set; } = new List<DeveloperDto>();
    public ICollection<PublisherDto> Publishers { get; set; } = new List<PublisherDto>();
    public decimal Price { get; set; }
    public decimal? Sale { get; set; }
    /// <summary>
    /// The three dates are non-nullable, so an unset date reads as DateTime.MinValue rather than
    /// null.
    /// </summary>
    public DateTime ReleaseDateUtc { get; set; }
    public DateTime PreviewDateUtc { get; set; }
    public DateTime PreorderDateUtc { get; set; }
}
