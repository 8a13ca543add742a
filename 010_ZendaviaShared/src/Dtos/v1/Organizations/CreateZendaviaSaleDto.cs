/*
 * Create body for a sale: currency, SaleType, decimal amount, and start and end DateTime.
 */
using Zendavia.Shared.Enums;

namespace Zendavia.Shared.Dtos.v1.Organizations;

public class CreateZendaviaSaleDto
{
    public long CurrencyId { get; set; }
    public SaleType SaleType { get; set; }
    public decimal SaleAmount { get; set; }
    public DateTime StartDate { get; set; }
    public DateTime EndDate { get; set; }
}
