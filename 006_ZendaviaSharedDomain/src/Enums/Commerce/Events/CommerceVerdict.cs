/*
 * Verdict on a commerce event: applied, recorded, superseded or rejected, numbered from 1.
 */
namespace Zendavia.Shared.Domain.Enums.Commerce.Events;

public enum CommerceVerdict
{
    Applied = 1,
    Recorded = 2,
    Superseded = 3,
    Rejected = 4
}
