/*
 * One ordered featured slot with a required CoverType and a Game that may be null.
 */
using Zendavia.Shared.Enums;

namespace Zendavia.Shared.Dtos.v1.Public;

public class PublicFeaturedDto {
    public int SortOrder { get; set; }
    public required CoverType CoverType { get; set; }
    public PublicFeatureGameDto? Game { get; set; }
}
