namespace Zendavia.Shared.Dtos.v1.Admins.Reframe;

/// <summary>
/// The source image a reframe render was made from, with its product and any hold placed on it.
/// </summary>
public class AdminReframeSourceDto
{
    public long Id { get; set; }
    public long ProductId { get; set; }
    public string? ProductName { get; set; }
    public string Stem { get; set; } = "";
    /// <summary>hold or manual_only; null when the source has no hold.</summary>
    public string? Hold { get; set; }
    public string? HoldReason { get; set; }
    public string? CurrentTrailerUrl { get; set; }
}
