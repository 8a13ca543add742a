using Zendavia.Shared.Dtos.Attributes;

namespace Zendavia.Shared.Dtos.v1.Admins.GamingEvents;

/// <summary>
/// A kollection set as stored: the request's fields plus the banner and the record dates.
/// </summary>
[OutboundDto]
public class AdminKollectionSetResponse
{
    public long Id { get; set; }
    public required string Name { get; set; }
    public string? Description { get; set; }
    public bool Enabled { get; set; }
    public bool IsMobile { get; set; }
    public int BackgroundColorArgb { get; set; }
    public int BannerColorArgb { get; set; }
    public string? BannerUrl { get; set; }
    public DateTime StartDate { get; set; }
    public DateTime EndDate { get; set; }
    public DateTime CreatedDate { get; set; }
    public DateTime UpdatedDate { get; set; }
}
