/*
 * Maps the partner-app action to its lowercase analytics name.
 */
namespace Zendavia.Analytics
{
    public static class PartnerAppAnalyticsActionsExtensions
    {
        public static string ToAnalyticsAction(this PartnerAppAnalyticsAction action)
        {
            // Any value other than Opened throws ArgumentOutOfRangeException.
            return action switch
            {
                PartnerAppAnalyticsAction.Opened => "opened",
                _ => throw new ArgumentOutOfRangeException(nameof(action), action, null)
            };
        }
    }
}
