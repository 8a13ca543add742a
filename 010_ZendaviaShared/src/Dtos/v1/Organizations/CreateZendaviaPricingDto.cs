/*
 * Create body pairing a decimal price with a currency id.
 */
namespace Zendavia.Shared.Dtos.v1.Organizations;

public class CreateZendaviaPricingDto
{
    public decimal Price { get; set; }
    public long CurrencyId { get; set; }
}
