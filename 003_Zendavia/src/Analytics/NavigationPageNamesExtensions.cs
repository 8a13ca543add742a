/*
 * Converts a navigation page into the snake_case name recorded with page-view analytics. Each
 * mapped page has a hand-written string, and pages without an arm fall back to the enum's own text
 * instead of throwing, so reporting a page view never fails on an unmapped page.
 */
namespace Zendavia.Analytics
{
    public static class NavigationPageNamesExtensions
    {
        /// <summary>
        /// Returns a non-null string for every input, including values with no enum member.
        /// </summary>
        public static string ToAnalyticsPageName(this NavigationPageName page)
        {
            // Untracked and StreamingLibrary have no arm, so they reach the default and yield
            // "Untracked" and "StreamingLibrary" in PascalCase, unlike the rest; a value with no
            // member at all, such as (NavigationPageName)99, gives "99", since Enum.ToString falls
            // back to the number.
            return page switch
            {
                NavigationPageName.AiChat => "ai_chat",
                NavigationPageName.AiChatConversation => "ai_chat_conversation",
                NavigationPageName.AiChatResults => "ai_chat_results",
                NavigationPageName.Bookmarks => "bookmarks",
                NavigationPageName.DiscoverMore => "discover_more",
                NavigationPageName.Downloads => "downloads",
                NavigationPageName.Event => "event",
                NavigationPageName.FamilyProfiles => "family_profiles",
                NavigationPageName.FamilyProfilePinPage => "family_profile_pin_page",
                NavigationPageName.Friends => "friends",
                NavigationPageName.GameDetails => "game_details",
                NavigationPageName.GeforceLibrary => "geforce_library",
                NavigationPageName.Hub => "hub",
                NavigationPageName.HubApps => "hub_apps",
                NavigationPageName.HubContinueExploring => "hub_continue_exploring",
                NavigationPageName.HubFeatured => "hub_featured",
                NavigationPageName.HubSuggested => "hub_suggested",
                NavigationPageName.AppInformation => "app_information",
                NavigationPageName.ZendaviaPlus => "zendavia_plus",
                NavigationPageName.ZendaviaPlusConfirmation => "zendavia_plus_confirmation",
                NavigationPageName.ZendaviaPlusManagement => "zendavia_plus_management",
                NavigationPageName.Kollections => "kollections",
                NavigationPageName.KollectionsExploreAll => "kollections_explore_all",
                NavigationPageName.Library => "library",
                NavigationPageName.LocalGames => "local_games",
                NavigationPageName.LocalGameDetails => "local_game_details",
                NavigationPageName.ModDetails => "mod_details",
                NavigationPageName.PartnerApps => "partner_apps",
                NavigationPageName.ReportBug => "report_bug",
                NavigationPageName.RoleChoice => "role_choice",
                NavigationPageName.SearchResults => "search_results",
                NavigationPageName.Settings => "settings",
                NavigationPageName.Skins => "skins",
                NavigationPageName.UserProfile => "user_profile",
                _ => page.ToString()
            };
        }
    }
}
