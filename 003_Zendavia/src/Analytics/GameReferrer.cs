/*
 * Names the screens or lists a game can be reached from, for referrer reporting.
 */
namespace Zendavia.Analytics;

public enum GameReferrer
{
    AiChatMessage,
    AiChatResults,
    Bookmarks,
    ContinueExploring,
    DiscoverMore,
    FeaturedKollection,
    GeforceLibrary,
    Kollection,
    Library,
    SimilarGames,
    SuggestedGames,
    UserProfile
}
