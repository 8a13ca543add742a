/*
 * Channel an analytics event came through; Server is 0, so an unset value reads as Server.
 */
namespace Zendavia.Shared.Domain.Enums.Analytics;

public enum AnalyticsChannel
{
    Server = 0,
    Browser = 1,
    Mobile = 2,
    Desktop = 3
}
