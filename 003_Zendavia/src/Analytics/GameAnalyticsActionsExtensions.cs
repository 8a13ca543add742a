/*
 * Maps each game action to the lowercase name sent as its analytics action.
 */
namespace Zendavia.Analytics
{
    public static class GameAnalyticsActionsExtensions
    {
        public static string ToAnalyticsAction(this GameAnalyticsAction action)
        {
            // A value outside the three members, such as (GameAnalyticsAction)7, throws instead of
            // sending an unknown name.
            return action switch
            {
                GameAnalyticsAction.Accessed => "accessed",
                GameAnalyticsAction.Launched => "launched",
                GameAnalyticsAction.Viewed => "viewed",
                _ => throw new ArgumentOutOfRangeException(nameof(action), action, null)
            };
        }
    }
}
