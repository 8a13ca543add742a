/*
 * Describes a cart for one organization and country: optional payment method, processing status,
 * role, item count, items, money totals and created, updated and completed timestamps.
 */
using Zendavia.Shared.Enums;

namespace Zendavia.Shared.Dtos.v1.Accounts;

public class CartDto : DtoBase
{
    public long CountryId { get; set; }
    public long OrganizationId { get; set; }
    public required string OrganizationName { get; set; }
    public required string OrganizationLogo { get; set; }
    public long? PaymentMethodId { get; set; }
    public Role Role { get; set; }
    public PaymentProcessingStatus PaymentProcessingStatus { get; set; }
    public long QuantityItems { get; set; }
    /// <summary>
    /// CartItems is nullable with no default, unlike the empty-list defaults elsewhere, so readers
    /// must handle both null and empty.
    /// </summary>
    public List<CartItemDto>? CartItems { get; set; }
    public decimal Subtotal { get; set; }
    public decimal Discount { get; set; }
    public decimal Tax { get; set; }
    public decimal Total { get; set; }
    public DateTime UpdatedDate { get; set; }
    public DateTime CreatedDate { get; set; }
    public DateTime CompletedDate { get; set; }
}
