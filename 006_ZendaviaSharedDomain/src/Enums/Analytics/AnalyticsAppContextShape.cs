/*
 * Classifies the form an analytics app context arrived in; Absent is 0, so an unset value reads as
 * Absent.
 */
namespace Zendavia.Shared.Domain.Enums.Analytics;

public enum AnalyticsAppContextShape
{
    Absent = 0,
    Unparseable = 1,
    PlatformOnly = 2,
    PlatformAndVersion = 3,
    UserAgentClient = 4
}
