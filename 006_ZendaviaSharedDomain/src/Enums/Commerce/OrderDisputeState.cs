/*
 * Order dispute state, numbered like PaymentDisputeState; None is 1, not 0.
 */
namespace Zendavia.Shared.Domain.Enums.Commerce;

public enum OrderDisputeState
{
    None = 1,
    Open = 2,
    Won = 3,
    Lost = 4
}
