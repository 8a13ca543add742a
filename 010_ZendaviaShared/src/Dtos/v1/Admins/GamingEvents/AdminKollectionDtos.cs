/*
 * Admin shapes for kollections and kollection sets, marked [InboundDto] or [OutboundDto] by
 * direction; the kollection response repeats the request fields and adds a game count.
 */
using Zendavia.Shared.Dtos.Attributes;

namespace Zendavia.Shared.Dtos.v1.Admins.GamingEvents;

[InboundDto]
public class AdminKollectionRequest
{
    public long Id { get; set; }
    public required string Name { get; set; }
    public long SortOrder { get; set; }
    public long Variant { get; set; }
    public bool Enabled { get; set; }
}

[OutboundDto]
public class AdminKollectionResponse
{
    public long Id { get; set; }
    public required string Name { get; set; }
    public long SortOrder { get; set; }
    public long Variant { get; set; }
    public bool Enabled { get; set; }
    /// <summary>
    /// GameCount exists only on the response, so it cannot be sent in through
    /// AdminKollectionRequest.
    /// </summary>
    public int GameCount { get; set; }
}

/// <summary>
/// A kollection set has a required name, optional description, enabled and mobile flags, two int
/// colour values and start and end dates.
/// </summary>
[InboundDto]
public class AdminKollectionSetRequest
{
    public long Id { get; set; }
    public required string Name       { get; set; }
    public            string? Description { get; set; }
    public bool   Enabled          { get; set; }
    public bool   IsMobile         { get; set; }
    public int    BackgroundColorArgb { get; set; }
    public int    BannerColorArgb     { get; set; }
    /// <summary>
    /// StartDate and EndDate are non-nullable, so a request that omits them carries
    /// DateTime.MinValue.
    /// </summary>
    public DateTime StartDate       { get; set; }
    public DateTime EndDate         { get; set; }
}
