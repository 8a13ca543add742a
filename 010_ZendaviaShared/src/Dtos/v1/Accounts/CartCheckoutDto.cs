/*
 * Adds an optional external merchant id to every field of CartDto.
 */
namespace Zendavia.Shared.Dtos.v1.Accounts;

public class CartCheckoutDto : CartDto
{
    public string? ExternalMerchantId { get; set; }
}
