/*
 * Carries a navigation analytics action and the page it concerns.
 */
using Zendavia.Analytics;

namespace Zendavia.InternalMessages.Analytics.Navigation;

public class NavigationMessage
{
    public required NavigationAnalyticsAction Action { get; set; }
    public required NavigationPageName PageName { get; set; }
}
