/*
 * Maps the navigation action to its analytics name.
 */
namespace Zendavia.Analytics
{
    public static class NavigationAnalyticsActionsExtensions
    {
        public static string ToAnalyticsAction(this NavigationAnalyticsAction action)
        {
            // Unlike the other action names, this one stays in PascalCase; any undefined value
            // throws.
            return action switch
            {
                NavigationAnalyticsAction.PageViewed => "PageViewed",
                _ => throw new ArgumentOutOfRangeException(nameof(action), action, null)
            };
        }
    }
}
