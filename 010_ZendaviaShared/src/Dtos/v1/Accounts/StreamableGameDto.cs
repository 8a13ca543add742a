/*
 * Describes a streamable game: its own long Id, since it does not derive from DtoBase, plus name,
 * favorite and hidden flags, images, genres and sources that start empty, rating and an optional
 * default source.
 */
namespace Zendavia.Shared.Dtos.v1.Accounts;

using Accounts.Inventories;
using Zendavia.Shared.Dtos.Attributes;

public class StreamableGameDto
{
    public long Id { get; set; }
    public required string Name { get; set; }
    public bool Favorite { get; set; }
    public bool Hidden { get; set; }
    public string? Cover { get; set; }
    public string? BackgroundTitleCard { get; set; }
    public ICollection<GamingGenreDto> Genres { get; set; } = new List<GamingGenreDto>();
    public ICollection<InventoryGameSourceDto> Sources { get; set; } = new List<InventoryGameSourceDto>();
    public ParentalRatingDto? Rating { get; set; }
    public InventoryGameSourceDto? DefaultSource { get; set; }
}
