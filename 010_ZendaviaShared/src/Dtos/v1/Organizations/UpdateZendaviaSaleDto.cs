/*
 * Sale update on DtoBase, with the currency, type, amount and date fields of
 * CreateZendaviaSaleDto.
 */
using Zendavia.Shared.Enums;

namespace Zendavia.Shared.Dtos.v1.Organizations;

public class UpdateZendaviaSaleDto : DtoBase
{
    public long CurrencyId { get; set; }
    public SaleType SaleType { get; set; }
    public decimal SaleAmount { get; set; }
    public DateTime StartDate { get; set; }
    public DateTime EndDate { get; set; }
}
