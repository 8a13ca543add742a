/*
 * Describes a cart item as it appears in a refund: cart, country, target account, organization,
 * optional GameId or KreatorId, status, the sold item's identity, price and optional sale,
 * refunded amount, subtotal, tax, total, play time, dates and quantity. Nullable checks are off,
 * so reference properties can be null without warnings. Only SellableType must be set at creation.
 */
using Zendavia.Shared.Enums;

namespace Zendavia.Shared.Dtos.v1;
#nullable disable

public class RefundCartItemDto: DtoBase
{
    public long CartId { get; set; }

    public long CountryId { get; set; }

    public string TargetAccountId { get; set; }

    public long OrganizationId { get; set; }

    public long? GameId { get; set; }

    public long? KreatorId { get; set; }

    public CartItemStatus CartItemStatus { get; set; }

    public long SellableId { get; set; }
    
    public required string SellableType { get; set; }

    public string SellableName { get; set; }
    
    public string SellableImage { get; set; }

    public decimal Price { get; set; }

    public decimal? Sale { get; set; }

    public decimal RefundedAmount { get; set; }

    public decimal Subtotal { get; set; }

    public decimal Tax { get; set; }

    public decimal Total { get; set; }
    
    public int PlayTime { get; set; }

    public DateTime CompletedDate { get; set; }

    public DateTime RefundedDate { get; set; }

    public long Quantity { get; set; }
}
