/*
 * Joins one gaming genre to a filter id, giving the genre both as an id and as a nested DTO.
 */
using Zendavia.Shared.Enums;

namespace Zendavia.Shared.Dtos.v1.Admins;

public class AdminGameFilterGenreDto : DtoBase
{
    public long GamingGenreId { get; set; }
    public GamingGenreDto GamingGenre { get; set; }
    public long AdminGameFilterId { get; set; }
}
