/*
 * Step-up tier with values 1 and 2; a zero value names no tier.
 */
namespace Zendavia.Shared.Domain.Enums.Auth;

public enum StepUpTier
{
    T1 = 1,
    T2 = 2
}
