/*
 * Maps the kollection action to its lowercase analytics name.
 */
namespace Zendavia.Analytics
{
    public static class KollectionAnalyticsActionsExtensions
    {
        public static string ToAnalyticsAction(this KollectionAnalyticsAction action)
        {
            // Any value other than Viewed throws ArgumentOutOfRangeException.
            return action switch
            {
                KollectionAnalyticsAction.Viewed => "viewed",
                _ => throw new ArgumentOutOfRangeException(nameof(action), action, null)
            };
        }
    }
}
