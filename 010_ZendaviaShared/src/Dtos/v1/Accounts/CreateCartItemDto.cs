/*
 * Request to add a cart item: an optional target public identifier and a quantity that defaults to
 * 1.
 */
namespace Zendavia.Shared.Dtos.v1.Accounts;

public class CreateCartItemDto
{
    public string? TargetPublicIdentifier { get; set; }
    public int Quantity { get; set; } = 1;
}
