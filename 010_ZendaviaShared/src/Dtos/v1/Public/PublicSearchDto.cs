/*
 * Combines paged Zendavia games, which may be null, with an Igdb array that defaults to empty.
 */
namespace Zendavia.Shared.Dtos.v1.Public;

public class PublicSearchDto {
    public PaginationDto<PublicGameDto>? ZendaviaGames { get; set; }
    public IgdbGameDto[] IgdbGames { get; set; } = [];
}
