/*
 * Tracked price and currency id pair, matching the create body.
 */
namespace Zendavia.Shared.Dtos.v1.Organizations;


public class ZendaviaPricingDto : TrackedDtoBase
{
    public decimal Price { get; set; }
    public long CurrencyId { get; set; }
}
