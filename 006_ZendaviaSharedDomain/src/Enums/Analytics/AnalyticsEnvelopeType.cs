/*
 * Kind of analytics envelope: track, page, identify or alias; Track is the zero default.
 */
namespace Zendavia.Shared.Domain.Enums.Analytics;

public enum AnalyticsEnvelopeType
{
    Track = 0,
    Page = 1,
    Identify = 2,
    Alias = 3
}
