/*
 * A subscription tier with name, description, price, optional discounted price and an owned flag;
 * both strings default to empty.
 */
namespace Zendavia.Shared.Dtos.v1;

public class KreatorSubscriptionTierDto : DtoBase
{
    public string Name { get; set; } = string.Empty;

    public string Description { get; set; } = string.Empty;

    public decimal Price { get; set; }

    public decimal? DiscountedPrice { get; set; }

    public bool Owned { get; set; }
}
