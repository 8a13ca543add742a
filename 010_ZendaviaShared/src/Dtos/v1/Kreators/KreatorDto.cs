/*
 * Kreator profile on DtoBase, carrying status flags, one optional Tier and the full Tiers list.
 */
namespace Zendavia.Shared.Dtos.v1.Kreators;

public class KreatorDto : DtoBase
{
    public bool Verified { get; set; }
    public string? Icon { get; set; }
    public long FallbackColorIndex { get; set; }
    public bool Subbed { get; set; }
    public bool Favorited { get; set; }
    public bool Followed { get; set; }
    public KreatorSubscriptionTierDto? Tier { get; set; }
    /// <summary>
    /// DisplayName and Tiers start as an empty string and an empty list rather than null.
    /// </summary>
    public string DisplayName { get; set; } = string.Empty;
    public List<KreatorSubscriptionTierDto> Tiers { get; set; } = [];
}
