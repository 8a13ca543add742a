/*
 * Turns each game referrer into the snake_case name used for analytics, with one fixed string per
 * member.
 */
namespace Zendavia.Analytics
{
    public static class GameReferrersExtensions
    {
        public static string ToAnalyticsReferrerName(this GameReferrer referrer)
        {
            // Names are written out by hand rather than derived from the member name, so a new
            // GameReferrer member needs its own arm here or it falls to the throwing default; for
            // example, FeaturedKollection gives "featured_kollection".
            return referrer switch
            {
                GameReferrer.AiChatMessage => "ai_chat_message",
                GameReferrer.AiChatResults => "ai_chat_results",
                GameReferrer.Bookmarks => "bookmarks",
                GameReferrer.ContinueExploring => "continue_exploring",
                GameReferrer.DiscoverMore => "discover_more",
                GameReferrer.FeaturedKollection => "featured_kollection",
                GameReferrer.GeforceLibrary => "geforce_library",
                GameReferrer.Kollection => "kollection",
                GameReferrer.Library => "library",
                GameReferrer.SimilarGames => "similar_games",
                GameReferrer.SuggestedGames => "suggested_games",
                GameReferrer.UserProfile => "user_profile",
                _ => throw new ArgumentOutOfRangeException(nameof(referrer), referrer, null)
            };
        }
    }
}
