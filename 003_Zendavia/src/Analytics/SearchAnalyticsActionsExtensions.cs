/*
 * Maps the search action to its snake_case analytics name.
 */
namespace Zendavia.Analytics
{
    public static class SearchAnalyticsActionsExtensions
    {
        public static string ToAnalyticsAction(this SearchAnalyticsAction action)
        {
            // Any value other than ResultsViewed throws ArgumentOutOfRangeException.
            return action switch
            {
                SearchAnalyticsAction.ResultsViewed => "results_viewed",
                _ => throw new ArgumentOutOfRangeException(nameof(action), action, null)
            };
        }
    }
}
