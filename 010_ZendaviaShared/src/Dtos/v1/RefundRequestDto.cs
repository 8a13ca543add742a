/*
 * Describes a refund request for one cart item: requesting account, responder, reason, amount,
 * automatic flag, status with its reason, timestamps and the cart item itself.
 */
using System.ComponentModel.DataAnnotations;
using Zendavia.Shared.Enums;

namespace Zendavia.Shared.Dtos.v1;
#nullable disable

public class RefundRequestDto : DtoBase
{
    /// <summary>
    /// On the value-type properties [Required] always passes. The AccountId and RequestReason
    /// strings default to empty, and [Required] rejects an empty string unless a value is assigned.
    /// </summary>
    [Required]
    public string AccountId { get; set; } = string.Empty;

    [Required]
    public long CartItemId { get; set; }

    public long? ResponderId { get; set; }
    
    public string ResponderDisplayName { get; set; }

    [Required]
    public string RequestReason { get; set; } = string.Empty;

    [Required]
    public decimal RefundAmount { get; set; }

    [Required]
    public bool IsAutomaticRefund { get; set; }

    [Required]
    public RefundRequestStatus Status { get; set; }

    public string StatusReason { get; set; }

    public DateTime? RespondedAt { get; set; }

    public DateTime CreatedAt { get; set; }

    public RefundCartItemDto CartItem { get; set; }
}
