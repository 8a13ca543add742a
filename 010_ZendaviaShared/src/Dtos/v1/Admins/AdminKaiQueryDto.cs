/*
 * Admin view of a Kai query. Query, Title and Type must be set, while sort order, image and daily
 * date may be null.
 */
using System;

namespace Zendavia.Shared.Dtos.v1.Admins;

public class AdminKaiQueryDto : DtoBase
{
    public required string Query { get; set; }
    public required string Title { get; set; }
    public long? SortOrder { get; set; }
    public string? Image { get; set; }
    public DateTime? DailyDate { get; set; }
    public bool Enabled { get; set; }
    public required string Type { get; set; }
}
