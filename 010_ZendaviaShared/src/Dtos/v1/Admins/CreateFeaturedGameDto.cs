/*
 * Input that features a game in one country at a sort order. CoverType must be set in the
 * initializer.
 */
using Zendavia.Shared.Enums;

namespace Zendavia.Shared.Dtos.v1.Admins;

public class CreateFeaturedGameDto
{
    public long GameId { get; set; }

    public int SortOrder { get; set; }

    public required CoverType CoverType { get; set; }

    public long CountryId { get; set; }
}
