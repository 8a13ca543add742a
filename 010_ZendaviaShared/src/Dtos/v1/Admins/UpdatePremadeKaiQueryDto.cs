/*
 * Update input for a premade Kai query. It carries Enabled but has no Type and no Image.
 */
using System;

namespace Zendavia.Shared.Dtos.v1.Admins;

public class UpdatePremadeKaiQueryDto : DtoBase
{
    public required string Query { get; set; }
    public required string Title { get; set; }
    public long? SortOrder { get; set; }
    public DateTime? DailyDate { get; set; }
    public bool Enabled { get; set; }
}
