using Zendavia.Shared.Enums;

namespace Zendavia.Shared.Dtos.v1.Organizations;

/// <summary>
/// Tracked sale; the field set matches CreateZendaviaSaleDto.
/// </summary>
public class ZendaviaSaleDto : TrackedDtoBase
{
    public long CurrencyId { get; set; }
    public SaleType SaleType { get; set; }
    public decimal SaleAmount { get; set; }
    public DateTime StartDate { get; set; }
    public DateTime EndDate { get; set; }
}
