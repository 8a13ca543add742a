/*
 * Request to create a payment intent; each member is both C# required and marked [Required] for
 * data-annotation validation.
 */
using System.ComponentModel.DataAnnotations;

namespace Zendavia.Shared.Dtos.v1.Accounts;

public class CreatePaymentIntentDto
{
    [Required] public required string ConfirmationTokenId { get; set; }
    [Required] public required DateTime CartTimestamp { get; set; }
    [Required] public required decimal CartTotal { get; set; }
    [Required] public required string ReturnUrl { get; set; }
}
