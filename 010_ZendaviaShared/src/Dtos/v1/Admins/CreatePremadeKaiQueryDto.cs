/*
 * Input for a new premade Kai query. Unlike the stored form, it has no image and no enabled flag.
 */
using System;

namespace Zendavia.Shared.Dtos.v1.Admins;

public class CreatePremadeKaiQueryDto
{
    public required string Query { get; set; }
    public required string Title { get; set; }
    public long? SortOrder { get; set; }
    public DateTime? DailyDate { get; set; }
    public required string Type { get; set; }
}
