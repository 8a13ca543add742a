/*
 * Describes one cart line: its cart, country and organization, an optional target account, game or
 * kreator, the sellable it refers to, its status, pricing, refund state, play time and quantity.
 */
using Zendavia.Shared.Enums;

namespace Zendavia.Shared.Dtos.v1.Accounts;

public class CartItemDto : DtoBase
{
    public long CartId { get; set; }
    public long CountryId { get; set; }
    public string? TargetAccountId { get; set; }
    public long OrganizationId { get; set; }
    public long? GameId { get; set; }
    public long? KreatorId { get; set; }
    public CartItemStatus CartItemStatus { get; set; }
    public long SellableId { get; set; }
    public required string SellableType { get; set; }
    public string? SellableName { get; set; }
    public string? SellableImage { get; set; }
    public decimal Price { get; set; }
    public decimal? Sale { get; set; }
    public decimal RefundedAmount { get; set; }
    public decimal Subtotal { get; set; }
    public decimal Tax { get; set; }
    public decimal Total { get; set; }
    public int PlayTime { get; set; }
    public DateTime CompletedDate { get; set; }
    public DateTime RefundedDate { get; set; }
    /// <summary>
    /// RefundRequest is null when none is attached, while RefundedAmount and RefundedDate are plain
    /// values that default to zero and DateTime.MinValue.
    /// </summary>
    public RefundRequestDto? RefundRequest { get; set; }
    public long Quantity { get; set; }
}
