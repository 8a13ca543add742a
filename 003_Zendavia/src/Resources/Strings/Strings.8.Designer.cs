namespace Zendavia.Resources.Strings {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Strings {
        
        public static string UserPages_GameDetails_DiscoverMore {
            get {
                return ResourceManager.GetString("UserPages.GameDetails.DiscoverMore", resourceCulture);
            }
        }
        
        public static string UserPages_GameDetails_Genres {
            get {
                return ResourceManager.GetString("UserPages.GameDetails.Genres", resourceCulture);
            }
        }
        
        public static string UserPages_GameDetails_HowMasterTech {
            get {
                return ResourceManager.GetString("UserPages.GameDetails.HowMasterTech", resourceCulture);
            }
        }
        
        public static string UserPages_GameDetails_InstantAnswers {
            get {
                return ResourceManager.GetString("UserPages.GameDetails.InstantAnswers", resourceCulture);
            }
        }
        
        public static string UserPages_GameDetails_InstantHelp {
            get {
                return ResourceManager.GetString("UserPages.GameDetails.InstantHelp", resourceCulture);
            }
        }
        
        public static string UserPages_GameDetails_IOwnThisGame {
            get {
                return ResourceManager.GetString("UserPages.GameDetails.IOwnThisGame", resourceCulture);
            }
        }
        
        public static string UserPages_GameDetails_KnowsEverythingFmt {
            get {
                return ResourceManager.GetString("UserPages.GameDetails.KnowsEverythingFmt", resourceCulture);
            }
        }
        
        public static string UserPages_GameDetails_LateGameBuilds {
            get {
                return ResourceManager.GetString("UserPages.GameDetails.LateGameBuilds", resourceCulture);
            }
        }
        
        public static string UserPages_GameDetails_LatestMods {
            get {
                return ResourceManager.GetString("UserPages.GameDetails.LatestMods", resourceCulture);
            }
        }
        
        public static string UserPages_GameDetails_MightAlsoLike {
            get {
                return ResourceManager.GetString("UserPages.GameDetails.MightAlsoLike", resourceCulture);
            }
        }
        
        public static string UserPages_GameDetails_Mod {
            get {
                return ResourceManager.GetString("UserPages.GameDetails.Mod", resourceCulture);
            }
        }
        
        public static string UserPages_GameDetails_Mods {
            get {
                return ResourceManager.GetString("UserPages.GameDetails.Mods", resourceCulture);
            }
        }
        
        public static string UserPages_GameDetails_Online {
            get {
                return ResourceManager.GetString("UserPages.GameDetails.Online", resourceCulture);
            }
        }
        
        public static string UserPages_GameDetails_PopularMods {
            get {
                return ResourceManager.GetString("UserPages.GameDetails.PopularMods", resourceCulture);
            }
        }
        
        public static string UserPages_GameDetails_ProStrategies {
            get {
                return ResourceManager.GetString("UserPages.GameDetails.ProStrategies", resourceCulture);
            }
        }
        
        public static string UserPages_GameDetails_Recommended {
            get {
                return ResourceManager.GetString("UserPages.GameDetails.Recommended", resourceCulture);
            }
        }
        
        public static string UserPages_GameDetails_SemanticProperties_InformationTab {
            get {
                return ResourceManager.GetString("UserPages.GameDetails.SemanticProperties.InformationTab", resourceCulture);
            }
        }
        
        public static string UserPages_GameDetails_SemanticProperties_KaiResponse {
            get {
                return ResourceManager.GetString("UserPages.GameDetails.SemanticProperties.KaiResponse", resourceCulture);
            }
        }
        
        public static string UserPages_GameDetails_SemanticProperties_ModTab {
            get {
                return ResourceManager.GetString("UserPages.GameDetails.SemanticProperties.ModTab", resourceCulture);
            }
        }
        
        public static string UserPages_GameDetails_SemanticProperties_RecommendedTab {
            get {
                return ResourceManager.GetString("UserPages.GameDetails.SemanticProperties.RecommendedTab", resourceCulture);
            }
        }
        
        public static string UserPages_GameDetails_ShowSecrets {
            get {
                return ResourceManager.GetString("UserPages.GameDetails.ShowSecrets", resourceCulture);
            }
        }
        
        public static string UserPages_GameDetails_Tags {
            get {
                return ResourceManager.GetString("UserPages.GameDetails.Tags", resourceCulture);
            }
        }
        
        public static string UserPages_GameDetails_UnlimitedChat {
            get {
                return ResourceManager.GetString("UserPages.GameDetails.UnlimitedChat", resourceCulture);
            }
        }
        
        public static string UserPages_GameDetails_Vibes {
            get {
                return ResourceManager.GetString("UserPages.GameDetails.Vibes", resourceCulture);
            }
        }
        
        public static string UserPages_GameDetails_WhatCanTellFmt {
            get {
                return ResourceManager.GetString("UserPages.GameDetails.WhatCanTellFmt", resourceCulture);
            }
        }
        
        public static string UserPages_GameDetails_WhatStrategy {
            get {
                return ResourceManager.GetString("UserPages.GameDetails.WhatStrategy", resourceCulture);
            }
        }
        
        public static string UserPages_GameSearchPage_Explore {
            get {
                return ResourceManager.GetString("UserPages.GameSearchPage.Explore", resourceCulture);
            }
        }
        
        public static string UserPages_GameSearchPage_Games {
            get {
                return ResourceManager.GetString("UserPages.GameSearchPage.Games", resourceCulture);
            }
        }
        
        public static string UserPages_GameSearchPage_Genres {
            get {
                return ResourceManager.GetString("UserPages.GameSearchPage.Genres", resourceCulture);
            }
        }
        
        public static string UserPages_GameSearchPage_Loading {
            get {
                return ResourceManager.GetString("UserPages.GameSearchPage.Loading", resourceCulture);
            }
        }
        
        public static string UserPages_GameSearchPage_NoResultsForIGDBFmt {
            get {
                return ResourceManager.GetString("UserPages.GameSearchPage.NoResultsForIGDBFmt", resourceCulture);
            }
        }
        
        public static string UserPages_GameSearchPage_ResultsFrom {
            get {
                return ResourceManager.GetString("UserPages.GameSearchPage.ResultsFrom", resourceCulture);
            }
        }
        
        public static string UserPages_GameSearchPage_SearchResultsFor {
            get {
                return ResourceManager.GetString("UserPages.GameSearchPage.SearchResultsFor", resourceCulture);
            }
        }
        
        public static string UserPages_GameSearchPage_SearchResultsForFmt {
            get {
                return ResourceManager.GetString("UserPages.GameSearchPage.SearchResultsForFmt", resourceCulture);
            }
        }
        
        public static string UserPages_Home_AskAnythingFmt {
            get {
                return ResourceManager.GetString("UserPages.Home.AskAnythingFmt", resourceCulture);
            }
        }
        
        public static string UserPages_Home_ContinueExploring {
            get {
                return ResourceManager.GetString("UserPages.Home.ContinueExploring", resourceCulture);
            }
        }
        
        public static string UserPages_Home_ContinuePlaying {
            get {
                return ResourceManager.GetString("UserPages.Home.ContinuePlaying", resourceCulture);
            }
        }
        
        public static string UserPages_Home_Details {
            get {
                return ResourceManager.GetString("UserPages.Home.Details", resourceCulture);
            }
        }
        
        public static string UserPages_Home_Exclusive {
            get {
                return ResourceManager.GetString("UserPages.Home.Exclusive", resourceCulture);
            }
        }
        
        public static string UserPages_Home_ExploreAI {
            get {
                return ResourceManager.GetString("UserPages.Home.ExploreAI", resourceCulture);
            }
        }
        
        public static string UserPages_Home_FavoriteApps {
            get {
                return ResourceManager.GetString("UserPages.Home.FavoriteApps", resourceCulture);
            }
        }
        
        public static string UserPages_Home_Featured {
            get {
                return ResourceManager.GetString("UserPages.Home.Featured", resourceCulture);
            }
        }
        
        public static string UserPages_Home_FeaturedKollection {
            get {
                return ResourceManager.GetString("UserPages.Home.FeaturedKollection", resourceCulture);
            }
        }
        
        public static string UserPages_Home_GoToCart {
            get {
                return ResourceManager.GetString("UserPages.Home.GoToCart", resourceCulture);
            }
        }
        
        public static string UserPages_Home_Kollections {
            get {
                return ResourceManager.GetString("UserPages.Home.Kollections", resourceCulture);
            }
        }
        
        public static string UserPages_Home_LearnMore {
            get {
                return ResourceManager.GetString("UserPages.Home.LearnMore", resourceCulture);
            }
        }
        
        public static string UserPages_Home_Platforms {
            get {
                return ResourceManager.GetString("UserPages.Home.Platforms", resourceCulture);
            }
        }
        
        public static string UserPages_Home_PlayNow {
            get {
                return ResourceManager.GetString("UserPages.Home.PlayNow", resourceCulture);
            }
        }
        
        public static string UserPages_Home_RecommendedGames {
            get {
                return ResourceManager.GetString("UserPages.Home.RecommendedGames", resourceCulture);
            }
        }
        
        public static string UserPages_Home_SemanticProperties_ContinueExploring_CurrentGame {
            get {
                return ResourceManager.GetString("UserPages.Home.SemanticProperties.ContinueExploring.CurrentGame", resourceCulture);
            }
        }
        
        public static string UserPages_Home_SemanticProperties_ContinueExploring_CurrentGameFmt {
            get {
                return ResourceManager.GetString("UserPages.Home.SemanticProperties.ContinueExploring.CurrentGameFmt", resourceCulture);
            }
        }
        
        public static string UserPages_Home_SemanticProperties_ContinueExploring_MoreOptions {
            get {
                return ResourceManager.GetString("UserPages.Home.SemanticProperties.ContinueExploring.MoreOptions", resourceCulture);
            }
        }
        
        public static string UserPages_Home_SemanticProperties_ContinueExploring_NextGame {
            get {
                return ResourceManager.GetString("UserPages.Home.SemanticProperties.ContinueExploring.NextGame", resourceCulture);
            }
        }
        
        public static string UserPages_Home_SemanticProperties_ContinueExploring_PreviousGame {
            get {
                return ResourceManager.GetString("UserPages.Home.SemanticProperties.ContinueExploring.PreviousGame", resourceCulture);
            }
        }
        
        public static string UserPages_Home_SemanticProperties_Events {
            get {
                return ResourceManager.GetString("UserPages.Home.SemanticProperties.Events", resourceCulture);
            }
        }
        
        public static string UserPages_Home_SemanticProperties_FeaturedGames {
            get {
                return ResourceManager.GetString("UserPages.Home.SemanticProperties.FeaturedGames", resourceCulture);
            }
        }
        
        public static string UserPages_Home_SemanticProperties_ZendaviaPlusGames {
            get {
                return ResourceManager.GetString("UserPages.Home.SemanticProperties.ZendaviaPlusGames", resourceCulture);
            }
        }
        
        public static string UserPages_Home_SemanticProperties_SuggestedGamesPagination {
            get {
                return ResourceManager.GetString("UserPages.Home.SemanticProperties.SuggestedGamesPagination", resourceCulture);
            }
        }
        
        public static string UserPages_Home_SemanticProperties_ViewGame {
            get {
                return ResourceManager.GetString("UserPages.Home.SemanticProperties.ViewGame", resourceCulture);
            }
        }
        
        public static string UserPages_Home_SuggestedGames {
            get {
                return ResourceManager.GetString("UserPages.Home.SuggestedGames", resourceCulture);
            }
        }
        
        public static string UserPages_Home_TryAsking {
            get {
                return ResourceManager.GetString("UserPages.Home.TryAsking", resourceCulture);
            }
        }
        
        public static string UserPages_Home_WelcomeBack {
            get {
                return ResourceManager.GetString("UserPages.Home.WelcomeBack", resourceCulture);
            }
        }
        
        public static string UserPages_Home_WelcomeBackFmt {
            get {
                return ResourceManager.GetString("UserPages.Home.WelcomeBackFmt", resourceCulture);
            }
        }
        
        public static string UserPages_Home_YourGames {
            get {
                return ResourceManager.GetString("UserPages.Home.YourGames", resourceCulture);
            }
        }
        
        public static string UserPages_Home_YourKollection {
            get {
                return ResourceManager.GetString("UserPages.Home.YourKollection", resourceCulture);
            }
        }
        
        public static string UserPages_Inventory_TimePlayed {
            get {
                return ResourceManager.GetString("UserPages.Inventory.TimePlayed", resourceCulture);
            }
        }
        
        public static string UserPages_InventoryGame_Install {
            get {
                return ResourceManager.GetString("UserPages.InventoryGame.Install", resourceCulture);
            }
        }
        
        public static string UserPages_InventoryGame_Installing {
            get {
                return ResourceManager.GetString("UserPages.InventoryGame.Installing", resourceCulture);
            }
        }
        
        public static string UserPages_InventoryGame_Play {
            get {
                return ResourceManager.GetString("UserPages.InventoryGame.Play", resourceCulture);
            }
        }
        
        public static string UserPages_InventoryGame_Queued {
            get {
                return ResourceManager.GetString("UserPages.InventoryGame.Queued", resourceCulture);
            }
        }
        
        public static string UserPages_InventoryGame_Uninstall {
            get {
                return ResourceManager.GetString("UserPages.InventoryGame.Uninstall", resourceCulture);
            }
        }
        
        public static string UserPages_InventoryGame_Update {
            get {
                return ResourceManager.GetString("UserPages.InventoryGame.Update", resourceCulture);
            }
        }
        
        public static string UserPages_ZendaviaPlus_AccessInstallMods {
            get {
                return ResourceManager.GetString("UserPages.ZendaviaPlus.AccessInstallMods", resourceCulture);
            }
        }
        
        public static string UserPages_ZendaviaPlus_AdvancedModel {
            get {
                return ResourceManager.GetString("UserPages.ZendaviaPlus.AdvancedModel", resourceCulture);
            }
        }
        
        public static string UserPages_ZendaviaPlus_BuildCustomPages {
            get {
                return ResourceManager.GetString("UserPages.ZendaviaPlus.BuildCustomPages", resourceCulture);
            }
        }
        
        public static string UserPages_ZendaviaPlus_CreateFamilyAccounts {
            get {
                return ResourceManager.GetString("UserPages.ZendaviaPlus.CreateFamilyAccounts", resourceCulture);
            }
        }
        
        public static string UserPages_ZendaviaPlus_CurseForgeSupport {
            get {
                return ResourceManager.GetString("UserPages.ZendaviaPlus.CurseForgeSupport", resourceCulture);
            }
        }
        
        public static string UserPages_ZendaviaPlus_EmulatorLibrariesIncluded {
            get {
                return ResourceManager.GetString("UserPages.ZendaviaPlus.EmulatorLibrariesIncluded", resourceCulture);
            }
        }
        
        public static string UserPages_ZendaviaPlus_EnhancedAI {
            get {
                return ResourceManager.GetString("UserPages.ZendaviaPlus.EnhancedAI", resourceCulture);
            }
        }
        
        public static string UserPages_ZendaviaPlus_ExclusiveContent {
            get {
                return ResourceManager.GetString("UserPages.ZendaviaPlus.ExclusiveContent", resourceCulture);
            }
        }
        
        public static string UserPages_ZendaviaPlus_ExclusiveDeals {
            get {
                return ResourceManager.GetString("UserPages.ZendaviaPlus.ExclusiveDeals", resourceCulture);
            }
        }
        
        public static string UserPages_ZendaviaPlus_ExpandedLibrarySupport {
            get {
                return ResourceManager.GetString("UserPages.ZendaviaPlus.ExpandedLibrarySupport", resourceCulture);
            }
        }
        
        public static string UserPages_ZendaviaPlus_FamilyAccounts {
            get {
                return ResourceManager.GetString("UserPages.ZendaviaPlus.FamilyAccounts", resourceCulture);
            }
        }
        
        public static string UserPages_ZendaviaPlus_Included {
            get {
                return ResourceManager.GetString("UserPages.ZendaviaPlus.Included", resourceCulture);
            }
        }
        
        public static string UserPages_ZendaviaPlus_ManageSubscription {
            get {
                return ResourceManager.GetString("UserPages.ZendaviaPlus.ManageSubscription", resourceCulture);
            }
        }
        
        public static string UserPages_ZendaviaPlus_MorePowerRewards {
            get {
                return ResourceManager.GetString("UserPages.ZendaviaPlus.MorePowerRewards", resourceCulture);
            }
        }
        
        public static string UserPages_ZendaviaPlus_OngoingReleases {
            get {
                return ResourceManager.GetString("UserPages.ZendaviaPlus.OngoingReleases", resourceCulture);
            }
        }
        
        public static string UserPages_ZendaviaPlus_OrPerYear {
            get {
                return ResourceManager.GetString("UserPages.ZendaviaPlus.OrPerYear", resourceCulture);
            }
        }
        
        public static string UserPages_ZendaviaPlus_orPerYearFmt {
            get {
                return ResourceManager.GetString("UserPages.ZendaviaPlus.orPerYearFmt", resourceCulture);
            }
        }
        
        public static string UserPages_ZendaviaPlus_PartnerOffers {
            get {
                return ResourceManager.GetString("UserPages.ZendaviaPlus.PartnerOffers", resourceCulture);
            }
        }
        
        public static string UserPages_ZendaviaPlus_PerMonth {
            get {
                return ResourceManager.GetString("UserPages.ZendaviaPlus.PerMonth", resourceCulture);
            }
        }
        
        public static string UserPages_ZendaviaPlus_PerYear {
            get {
                return ResourceManager.GetString("UserPages.ZendaviaPlus.PerYear", resourceCulture);
            }
        }
        
        public static string UserPages_ZendaviaPlus_PremiumFeatures {
            get {
                return ResourceManager.GetString("UserPages.ZendaviaPlus.PremiumFeatures", resourceCulture);
            }
        }
        
        public static string UserPages_ZendaviaPlus_PremiumForCadets {
            get {
                return ResourceManager.GetString("UserPages.ZendaviaPlus.PremiumForCadets", resourceCulture);
            }
        }
        
        public static string UserPages_ZendaviaPlus_PremiumMembership {
            get {
                return ResourceManager.GetString("UserPages.ZendaviaPlus.PremiumMembership", resourceCulture);
            }
        }
        
        public static string UserPages_ZendaviaPlus_StartFreeTrial {
            get {
                return ResourceManager.GetString("UserPages.ZendaviaPlus.StartFreeTrial", resourceCulture);
            }
        }
        
        public static string UserPages_ZendaviaPlus_StartOneMonthFree {
            get {
                return ResourceManager.GetString("UserPages.ZendaviaPlus.StartOneMonthFree", resourceCulture);
            }
        }
        
        public static string UserPages_ZendaviaPlus_UniqueSkinsHeroes {
            get {
                return ResourceManager.GetString("UserPages.ZendaviaPlus.UniqueSkinsHeroes", resourceCulture);
            }
        }
        
        public static string UserPages_ZendaviaPlus_UploadOwnGames {
            get {
                return ResourceManager.GetString("UserPages.ZendaviaPlus.UploadOwnGames", resourceCulture);
            }
        }
        
        public static string UserPages_ZendaviaPlus_WhatIs {
            get {
                return ResourceManager.GetString("UserPages.ZendaviaPlus.WhatIs", resourceCulture);
            }
        }
        
        public static string UserPages_ZendaviaPlus_WhatIsIncluded {
            get {
                return ResourceManager.GetString("UserPages.ZendaviaPlus.WhatIsIncluded", resourceCulture);
            }
        }
        
        public static string UserPages_ZendaviaPlusConfirmation_AccessAI {
            get {
                return ResourceManager.GetString("UserPages.ZendaviaPlusConfirmation.AccessAI", resourceCulture);
            }
        }
        
        public static string UserPages_ZendaviaPlusConfirmation_AddFamily {
            get {
                return ResourceManager.GetString("UserPages.ZendaviaPlusConfirmation.AddFamily", resourceCulture);
            }
        }
        
        public static string UserPages_ZendaviaPlusConfirmation_DownloadExclusiveSkins {
            get {
                return ResourceManager.GetString("UserPages.ZendaviaPlusConfirmation.DownloadExclusiveSkins", resourceCulture);
            }
        }
        
        public static string UserPages_ZendaviaPlusConfirmation_InstallCurseForge {
            get {
                return ResourceManager.GetString("UserPages.ZendaviaPlusConfirmation.InstallCurseForge", resourceCulture);
            }
        }
        
        public static string UserPages_ZendaviaPlusConfirmation_ReceiveOffers {
            get {
                return ResourceManager.GetString("UserPages.ZendaviaPlusConfirmation.ReceiveOffers", resourceCulture);
            }
        }
        
        public static string UserPages_ZendaviaPlusConfirmation_StartExploring {
            get {
                return ResourceManager.GetString("UserPages.ZendaviaPlusConfirmation.StartExploring", resourceCulture);
            }
        }
        
        public static string UserPages_ZendaviaPlusConfirmation_UploadCustomGames {
            get {
                return ResourceManager.GetString("UserPages.ZendaviaPlusConfirmation.UploadCustomGames", resourceCulture);
            }
        }
        
        public static string UserPages_ZendaviaPlusConfirmation_Welcome {
            get {
                return ResourceManager.GetString("UserPages.ZendaviaPlusConfirmation.Welcome", resourceCulture);
            }
        }
        
        public static string UserPages_ZendaviaPlusConfirmation_WhatYouCanDo {
            get {
                return ResourceManager.GetString("UserPages.ZendaviaPlusConfirmation.WhatYouCanDo", resourceCulture);
            }
        }
        
        public static string UserPages_ZendaviaPlusConfirmation_YouAreActive {
            get {
                return ResourceManager.GetString("UserPages.ZendaviaPlusConfirmation.YouAreActive", resourceCulture);
            }
        }
        
        public static string UserPages_ZendaviaPlusConfirmation_YouAreSet {
            get {
                return ResourceManager.GetString("UserPages.ZendaviaPlusConfirmation.YouAreSet", resourceCulture);
            }
        }
        
        public static string UserPages_ZendaviaPlusConfirmation_YourFreeTrial {
            get {
                return ResourceManager.GetString("UserPages.ZendaviaPlusConfirmation.YourFreeTrial", resourceCulture);
            }
        }
        
        public static string UserPages_ZendaviaPlusManagement_Active {
            get {
                return ResourceManager.GetString("UserPages.ZendaviaPlusManagement.Active", resourceCulture);
            }
        }
        
        public static string UserPages_ZendaviaPlusManagement_ActiveFmt {
            get {
                return ResourceManager.GetString("UserPages.ZendaviaPlusManagement.ActiveFmt", resourceCulture);
            }
        }
        
        public static string UserPages_ZendaviaPlusManagement_ActiveTrial {
            get {
                return ResourceManager.GetString("UserPages.ZendaviaPlusManagement.ActiveTrial", resourceCulture);
            }
        }
        
        public static string UserPages_ZendaviaPlusManagement_BackToPlus {
            get {
                return ResourceManager.GetString("UserPages.ZendaviaPlusManagement.BackToPlus", resourceCulture);
            }
        }
        
        public static string UserPages_ZendaviaPlusManagement_CancelSubscription {
            get {
                return ResourceManager.GetString("UserPages.ZendaviaPlusManagement.CancelSubscription", resourceCulture);
            }
        }
        
        public static string UserPages_ZendaviaPlusManagement_ChangeYourInfo {
            get {
                return ResourceManager.GetString("UserPages.ZendaviaPlusManagement.ChangeYourInfo", resourceCulture);
            }
        }
        
        public static string UserPages_ZendaviaPlusManagement_EndMembership {
            get {
                return ResourceManager.GetString("UserPages.ZendaviaPlusManagement.EndMembership", resourceCulture);
            }
        }
        
        public static string UserPages_ZendaviaPlusManagement_Manage {
            get {
                return ResourceManager.GetString("UserPages.ZendaviaPlusManagement.Manage", resourceCulture);
            }
        }
        
        public static string UserPages_ZendaviaPlusManagement_NextBilling {
            get {
                return ResourceManager.GetString("UserPages.ZendaviaPlusManagement.NextBilling", resourceCulture);
            }
        }
        
        public static string UserPages_ZendaviaPlusManagement_PaymentMethod {
            get {
                return ResourceManager.GetString("UserPages.ZendaviaPlusManagement.PaymentMethod", resourceCulture);
            }
        }
        
        public static string UserPages_ZendaviaPlusManagement_Subscription {
            get {
                return ResourceManager.GetString("UserPages.ZendaviaPlusManagement.Subscription", resourceCulture);
            }
        }
        
        public static string UserPages_ZendaviaPlusManagement_TrialEnds {
            get {
                return ResourceManager.GetString("UserPages.ZendaviaPlusManagement.TrialEnds", resourceCulture);
            }
        }
        
        public static string UserPages_ZendaviaPlusManagement_UpdateBilling {
            get {
                return ResourceManager.GetString("UserPages.ZendaviaPlusManagement.UpdateBilling", resourceCulture);
            }
        }
        
        public static string UserPages_ZendaviaPlusManagement_UpdatePayMethod {
            get {
                return ResourceManager.GetString("UserPages.ZendaviaPlusManagement.UpdatePayMethod", resourceCulture);
            }
        }
        
        public static string UserPages_KollectionExplorer_ExploreGames {
            get {
                return ResourceManager.GetString("UserPages.KollectionExplorer.ExploreGames", resourceCulture);
            }
        }
        
        public static string UserPages_Library_All {
            get {
                return ResourceManager.GetString("UserPages.Library.All", resourceCulture);
            }
        }
        
        public static string UserPages_Library_ChangeDefaultLauncher {
            get {
                return ResourceManager.GetString("UserPages.Library.ChangeDefaultLauncher", resourceCulture);
            }
        }
        
        public static string UserPages_Library_ClearFilters {
            get {
                return ResourceManager.GetString("UserPages.Library.ClearFilters", resourceCulture);
            }
        }
        
        public static string UserPages_Library_Default {
            get {
                return ResourceManager.GetString("UserPages.Library.Default", resourceCulture);
            }
        }
        
        public static string UserPages_Library_Downloads {
            get {
                return ResourceManager.GetString("UserPages.Library.Downloads", resourceCulture);
            }
        }
        
        public static string UserPages_Library_Favorite {
            get {
                return ResourceManager.GetString("UserPages.Library.Favorite", resourceCulture);
            }
        }
        
        public static string UserPages_Library_FilterGames {
            get {
                return ResourceManager.GetString("UserPages.Library.FilterGames", resourceCulture);
            }
        }
        
        public static string UserPages_Library_Hide {
            get {
                return ResourceManager.GetString("UserPages.Library.Hide", resourceCulture);
            }
        }
        
        public static string UserPages_Library_KuratedPlaylists {
            get {
                return ResourceManager.GetString("UserPages.Library.KuratedPlaylists", resourceCulture);
            }
        }
        
        public static string UserPages_Library_MyPlaylists {
            get {
                return ResourceManager.GetString("UserPages.Library.MyPlaylists", resourceCulture);
            }
        }
        
        public static string UserPages_Library_NoGames {
            get {
                return ResourceManager.GetString("UserPages.Library.NoGames", resourceCulture);
            }
        }
        
        public static string UserPages_Library_NoResultsFor {
            get {
                return ResourceManager.GetString("UserPages.Library.NoResultsFor", resourceCulture);
            }
        }
        
        public static string UserPages_Library_NoResultsForFmt {
            get {
                return ResourceManager.GetString("UserPages.Library.NoResultsForFmt", resourceCulture);
            }
        }
        
        public static string UserPages_Library_SavePlaylist {
            get {
                return ResourceManager.GetString("UserPages.Library.SavePlaylist", resourceCulture);
            }
        }
        
        public static string UserPages_Library_SemanticProperties_Favorite {
            get {
                return ResourceManager.GetString("UserPages.Library.SemanticProperties.Favorite", resourceCulture);
            }
        }
        
        public static string UserPages_Library_SemanticProperties_Filter {
            get {
                return ResourceManager.GetString("UserPages.Library.SemanticProperties.Filter", resourceCulture);
            }
        }
        
        public static string UserPages_Library_SemanticProperties_Hidden {
            get {
                return ResourceManager.GetString("UserPages.Library.SemanticProperties.Hidden", resourceCulture);
            }
        }
        
        public static string UserPages_Library_SemanticProperties_LibraryFilters {
            get {
                return ResourceManager.GetString("UserPages.Library.SemanticProperties.LibraryFilters", resourceCulture);
            }
        }
        
        public static string UserPages_Library_Unfavorite {
            get {
                return ResourceManager.GetString("UserPages.Library.Unfavorite", resourceCulture);
            }
        }
        
        public static string UserPages_Library_Unhide {
            get {
                return ResourceManager.GetString("UserPages.Library.Unhide", resourceCulture);
            }
        }
        
        public static string UserPages_LocalGameDetail_UploadBackgroundImage {
            get {
                return ResourceManager.GetString("UserPages.LocalGameDetail.UploadBackgroundImage", resourceCulture);
            }
        }
        
        public static string UserPages_LocalGameDetail_UploadMedia {
            get {
                return ResourceManager.GetString("UserPages.LocalGameDetail.UploadMedia", resourceCulture);
            }
        }
        
        public static string UserPages_LocalLibrary_Confirmation {
            get {
                return ResourceManager.GetString("UserPages.LocalLibrary.Confirmation", resourceCulture);
            }
        }
        
        public static string UserPages_LocalLibrary_DeleteGameSure {
            get {
                return ResourceManager.GetString("UserPages.LocalLibrary.DeleteGameSure", resourceCulture);
            }
        }
        
        public static string UserPages_LocalLibrary_Editing {
            get {
                return ResourceManager.GetString("UserPages.LocalLibrary.Editing", resourceCulture);
            }
        }
        
        public static string UserPages_LocalLibrary_LocalGames {
            get {
                return ResourceManager.GetString("UserPages.LocalLibrary.LocalGames", resourceCulture);
            }
        }
        
        public static string UserPages_LocalLibrary_SemanticProperties_Filter {
            get {
                return ResourceManager.GetString("UserPages.LocalLibrary.SemanticProperties.Filter", resourceCulture);
            }
        }
        
        public static string UserPages_ModDetails_Author {
            get {
                return ResourceManager.GetString("UserPages.ModDetails.Author", resourceCulture);
            }
        }
        
        public static string UserPages_ModDetails_AuthorFmt {
            get {
                return ResourceManager.GetString("UserPages.ModDetails.AuthorFmt", resourceCulture);
            }
        }
        
        public static string UserPages_ModDetails_Categories {
            get {
                return ResourceManager.GetString("UserPages.ModDetails.Categories", resourceCulture);
            }
        }
        
        public static string UserPages_ModDetails_Comments {
            get {
                return ResourceManager.GetString("UserPages.ModDetails.Comments", resourceCulture);
            }
        }
        
        public static string UserPages_ModDetails_ProjectId {
            get {
                return ResourceManager.GetString("UserPages.ModDetails.ProjectId", resourceCulture);
            }
        }
        
        public static string UserPages_ModDetails_SemanticProperties_Categories {
            get {
                return ResourceManager.GetString("UserPages.ModDetails.SemanticProperties.Categories", resourceCulture);
            }
        }
        
        public static string UserPages_ModDetails_SemanticProperties_CommentsTab {
            get {
                return ResourceManager.GetString("UserPages.ModDetails.SemanticProperties.CommentsTab", resourceCulture);
            }
        }
        
        public static string UserPages_ModDetails_SemanticProperties_DetailsTab {
            get {
                return ResourceManager.GetString("UserPages.ModDetails.SemanticProperties.DetailsTab", resourceCulture);
            }
        }
        
        public static string UserPages_ModDetails_Updated {
            get {
                return ResourceManager.GetString("UserPages.ModDetails.Updated", resourceCulture);
            }
        }
        
        public static string UserPages_ModDetails_ViewWebsite {
            get {
                return ResourceManager.GetString("UserPages.ModDetails.ViewWebsite", resourceCulture);
            }
        }
        
        public static string UserPages_OrganizationHub_AppsList {
            get {
                return ResourceManager.GetString("UserPages.OrganizationHub.AppsList", resourceCulture);
            }
        }
        
        public static string UserPages_ProfilePin_Back {
            get {
                return ResourceManager.GetString("UserPages.ProfilePin.Back", resourceCulture);
            }
        }
        
        public static string UserPages_ProfilePin_EnterPin {
            get {
                return ResourceManager.GetString("UserPages.ProfilePin.EnterPin", resourceCulture);
            }
        }
        
        public static string UserPages_ProfilePin_IncorrectPin {
            get {
                return ResourceManager.GetString("UserPages.ProfilePin.IncorrectPin", resourceCulture);
            }
        }
        
        public static string UserPages_Store_All {
            get {
                return ResourceManager.GetString("UserPages.Store.All", resourceCulture);
            }
        }
        
        public static string UserPages_Store_Featured {
            get {
                return ResourceManager.GetString("UserPages.Store.Featured", resourceCulture);
            }
        }
        
        public static string UserPages_Store_NoGames {
            get {
                return ResourceManager.GetString("UserPages.Store.NoGames", resourceCulture);
            }
        }
        
        public static string UserPages_Store_Store {
            get {
                return ResourceManager.GetString("UserPages.Store.Store", resourceCulture);
            }
        }
        
        public static string UserPages_Store_Wishlist {
            get {
                return ResourceManager.GetString("UserPages.Store.Wishlist", resourceCulture);
            }
        }
        
        public static string UserPages_Store_Wishlisted {
            get {
                return ResourceManager.GetString("UserPages.Store.Wishlisted", resourceCulture);
            }
        }
        
        public static string UserPages_Wishlist_MyWishList {
            get {
                return ResourceManager.GetString("UserPages.Wishlist.MyWishList", resourceCulture);
            }
        }
    }
}
