/*
 * Lists the pages whose views can be reported, named for analytics by ToAnalyticsPageName.
 */
namespace Zendavia.Analytics;

public enum NavigationPageName
{
    /// <summary>
    /// Untracked is value 0, so an unset page field holds it; it has no mapped name and comes out
    /// as "Untracked".
    /// </summary>
    Untracked,
    AccountTypeChoice,
    AiChat,
    AiChatConversation,
    AiChatResults,
    Bookmarks,
    DiscoverMore,
    Downloads,
    Event,
    FamilyProfiles,
    FamilyProfilePinPage,
    Friends,
    GameDetails,
    GeforceLibrary,
    Hub,
    HubApps,
    HubContinueExploring,
    HubFeatured,
    HubSuggested,
    AppInformation,
    ZendaviaPlus,
    ZendaviaPlusConfirmation,
    ZendaviaPlusManagement,
    Kollections,
    KollectionsExploreAll,
    Library,
    LocalGames,
    LocalGameDetails,
    ModDetails,
    PartnerApps,
    ReportBug,
    RoleChoice,
    SearchResults,
    Settings,
    Skins,
    StreamingLibrary,
    UserProfile
}
