/*
 * Describes a game in an account's library: name, organization, play time, last played date,
 * flags, images, genres, sources, ownership and parental rating.
 */
namespace Zendavia.Shared.Dtos.v1.Accounts;

using Accounts.Inventories;
using Zendavia.Shared.Dtos.Attributes;

public class EntitlementGameDto : DtoBase
{
    public required string Name { get; set; }
    public long OrganizationId { get; set; }
    public int PlayTime { get; set; }
    public DateTime? LastPlayedDate { get; set; }
    public bool Hidden { get; set; }
    public bool Favorite { get; set; }
    public bool HasMods { get; set; }
    public bool RecentlyVisible { get; set; }
    public string? Cover { get; set; }
    public string? BackgroundTitleCard { get; set; }
    public ICollection<GamingGenreDto> Genres { get; set; } = new List<GamingGenreDto>();
    public ICollection<InventoryGameSourceDto> Sources { get; set; } = new List<InventoryGameSourceDto>();
    public bool Owned { get; set; }
    public ParentalRatingDto? Rating { get; set; }
    /// <summary>
    /// DefaultSource is a separate nullable field beside Sources; nothing in this class requires it
    /// to be one of the entries in that collection.
    /// </summary>
    public InventoryGameSourceDto? DefaultSource { get; set; }
}
