/*
 * Holds the single kollection event, Viewed, reported as "viewed".
 */
namespace Zendavia.Analytics;

public enum KollectionAnalyticsAction
{
    Viewed
}
