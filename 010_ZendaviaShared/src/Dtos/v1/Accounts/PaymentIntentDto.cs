/*
 * Carries a payment intent's client secret, external id and status string, all required.
 */
namespace Zendavia.Shared.Dtos.v1.Accounts;

public class PaymentIntentDto
{
    public required string ClientSecret { get; set; }
    public required string ExternalId { get; set; }
    public required string Status { get; set; }
}
