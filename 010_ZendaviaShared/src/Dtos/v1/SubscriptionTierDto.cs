/*
 * A subscription tier tied to an account role ID, with name, description, price and optional sale
 * price; both strings default to empty.
 */
namespace Zendavia.Shared.Dtos.v1;

public class SubscriptionTierDto : DtoBase
{
    public long AccountRoleId { get; set; }

    public string Name { get; set; } = string.Empty;

    public string Description { get; set; } = string.Empty;

    public decimal Price { get; set; }

    public decimal? Sale { get; set; }
}
