/*
 * Pricing update on DtoBase: decimal price and currency id.
 */
namespace Zendavia.Shared.Dtos.v1.Organizations;

public class UpdateZendaviaPricingDto : DtoBase
{
    public decimal Price { get; set; }
    public long CurrencyId { get; set; }
}
