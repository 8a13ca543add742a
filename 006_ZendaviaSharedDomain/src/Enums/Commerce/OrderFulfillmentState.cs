/*
 * Order fulfillment progress: not started, processing or completed, numbered from 1.
 */
namespace Zendavia.Shared.Domain.Enums.Commerce;

public enum OrderFulfillmentState
{
    NotStarted = 1,
    Processing = 2,
    Completed = 3
}
