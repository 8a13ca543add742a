/*
 * Kinds of commerce-event anomaly, from events on terminal entities to currency and dispute
 * mismatches; numbered from 1.
 */
namespace Zendavia.Shared.Domain.Enums.Commerce.Events;

public enum CommerceAnomalyKind
{
    TerminalEntityEvent = 1,
    PreconditionFailed = 2,
    IllegalTransition = 3,
    PartialApply = 4,
    DisputeWithoutRecoverableAmounts = 5,
    UnrecognizedProcessorStatus = 6,
    RecoveredAmountCurrencyMismatch = 7,
    DisputeCloseWithoutOpenDispute = 8
}
