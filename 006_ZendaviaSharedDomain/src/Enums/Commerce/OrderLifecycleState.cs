/*
 * Order lifecycle state: draft, placed, canceled or abandoned, numbered from 1.
 */
namespace Zendavia.Shared.Domain.Enums.Commerce;

public enum OrderLifecycleState
{
    Draft = 1,
    Placed = 2,
    Canceled = 3,
    Abandoned = 4
}
