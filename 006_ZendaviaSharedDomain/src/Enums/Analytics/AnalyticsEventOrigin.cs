/*
 * Whether an analytics event came from server or client; an unset value reads as Server.
 */
namespace Zendavia.Shared.Domain.Enums.Analytics;

public enum AnalyticsEventOrigin
{
    Server = 0,
    Client = 1
}
