namespace Zendavia.Shared.Dtos.v1.Accounts.PaymentMethods;

/// <summary>
/// Represents a summary of a payment method used by an account.
/// This class is lean and is tailored to be used when exposing small, non-sensitive information that identifies a payment method.
/// </summary>
public class PaymentMethodSummaryDto
{
    public string? CardType { get; set; }
    /// <summary>
    /// Holds only the trailing digits of the card number.
    /// </summary>
    public string? CardLastDigits { get; set; }
    /// <summary>
    /// Required identifier for the method, carried with only card type and last digits.
    /// </summary>
    public required Guid CreationToken { get; set; }
    public required string FirstName { get; set; }
    public required string LastName { get; set; }
}
