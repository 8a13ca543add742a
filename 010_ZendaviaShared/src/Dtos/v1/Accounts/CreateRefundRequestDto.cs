/*
 * Refund request for one cart item id with a reason; both members are required at construction and
 * in validation.
 */
using System.ComponentModel.DataAnnotations;

namespace Zendavia.Shared.Dtos.v1.Accounts;

public class CreateRefundRequestDto
{
    [Required] public required long CartItemId { get; set; }
    [Required] public required string RequestReason { get; set; }
}
