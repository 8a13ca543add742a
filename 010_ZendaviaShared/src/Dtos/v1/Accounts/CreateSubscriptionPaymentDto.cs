/*
 * Request to pay for a subscription with a confirmation token id, a return URL and the
 * subscription id, all required.
 */
using System.ComponentModel.DataAnnotations;

namespace Zendavia.Shared.Dtos.v1.Accounts;

public class CreateSubscriptionPaymentDto
{
    [Required] public required string ConfirmationTokenId { get; set; }
    [Required] public required string ReturnUrl { get; set; }
    [Required] public required long SubscriptionId { get; set; }
}
