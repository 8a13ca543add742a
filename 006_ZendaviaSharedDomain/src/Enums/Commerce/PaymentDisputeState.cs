/*
 * Payment dispute state; None, Open, Won and Lost map to 1 to 4.
 */
namespace Zendavia.Shared.Domain.Enums.Commerce;

public enum PaymentDisputeState
{
    None = 1,
    Open = 2,
    Won = 3,
    Lost = 4
}
