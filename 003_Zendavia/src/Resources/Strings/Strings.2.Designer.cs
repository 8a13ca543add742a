namespace Zendavia.Resources.Strings {
    using System;


    public partial class Strings {
        
        public static string Common_Appearance_Skins_Locked {
            get {
                return ResourceManager.GetString("Common.Appearance.Skins.Locked", resourceCulture);
            }
        }
        
        public static string Common_Appearance_Skins_LockedSkins {
            get {
                return ResourceManager.GetString("Common.Appearance.Skins.LockedSkins", resourceCulture);
            }
        }
        
        public static string Common_Appearance_Skins_MissedSkin {
            get {
                return ResourceManager.GetString("Common.Appearance.Skins.MissedSkin", resourceCulture);
            }
        }
        
        public static string Common_Appearance_Skins_MySkins {
            get {
                return ResourceManager.GetString("Common.Appearance.Skins.MySkins", resourceCulture);
            }
        }
        
        public static string Common_Appearance_Skins_NoClaimableSkins {
            get {
                return ResourceManager.GetString("Common.Appearance.Skins.NoClaimableSkins", resourceCulture);
            }
        }
        
        public static string Common_Appearance_Skins_NoClaimedSkins {
            get {
                return ResourceManager.GetString("Common.Appearance.Skins.NoClaimedSkins", resourceCulture);
            }
        }
        
        public static string Common_Appearance_Skins_NoLockedSkins {
            get {
                return ResourceManager.GetString("Common.Appearance.Skins.NoLockedSkins", resourceCulture);
            }
        }
        
        public static string Common_Appearance_Skins_Owned {
            get {
                return ResourceManager.GetString("Common.Appearance.Skins.Owned", resourceCulture);
            }
        }
        
        public static string Common_Appearance_Skins_Skins {
            get {
                return ResourceManager.GetString("Common.Appearance.Skins.Skins", resourceCulture);
            }
        }
        
        public static string Common_Appearance_Themes_AccentColor {
            get {
                return ResourceManager.GetString("Common.Appearance.Themes.AccentColor", resourceCulture);
            }
        }
        
        public static string Common_Appearance_Themes_BackgroundImage {
            get {
                return ResourceManager.GetString("Common.Appearance.Themes.BackgroundImage", resourceCulture);
            }
        }
        
        public static string Common_Appearance_Themes_ButtonVisualPreview {
            get {
                return ResourceManager.GetString("Common.Appearance.Themes.ButtonVisualPreview", resourceCulture);
            }
        }
        
        public static string Common_Appearance_Themes_CoverImage {
            get {
                return ResourceManager.GetString("Common.Appearance.Themes.CoverImage", resourceCulture);
            }
        }
        
        public static string Common_Appearance_Themes_DarkAccentColor {
            get {
                return ResourceManager.GetString("Common.Appearance.Themes.DarkAccentColor", resourceCulture);
            }
        }
        
        public static string Common_Appearance_Themes_DarkMode {
            get {
                return ResourceManager.GetString("Common.Appearance.Themes.DarkMode", resourceCulture);
            }
        }
        
        public static string Common_Appearance_Themes_Icon {
            get {
                return ResourceManager.GetString("Common.Appearance.Themes.Icon", resourceCulture);
            }
        }
        
        public static string Common_Appearance_Themes_LightMode {
            get {
                return ResourceManager.GetString("Common.Appearance.Themes.LightMode", resourceCulture);
            }
        }
        
        public static string Common_Appearance_Themes_PrimaryColor {
            get {
                return ResourceManager.GetString("Common.Appearance.Themes.PrimaryColor", resourceCulture);
            }
        }
        
        public static string Common_Appearance_Themes_SecondaryColor {
            get {
                return ResourceManager.GetString("Common.Appearance.Themes.SecondaryColor", resourceCulture);
            }
        }
        
        public static string Common_Appearance_Themes_TertiaryColor {
            get {
                return ResourceManager.GetString("Common.Appearance.Themes.TertiaryColor", resourceCulture);
            }
        }
        
        public static string Common_Appearance_Themes_Theme {
            get {
                return ResourceManager.GetString("Common.Appearance.Themes.Theme", resourceCulture);
            }
        }
        
        public static string Common_Appearance_Themes_ThemeSettings {
            get {
                return ResourceManager.GetString("Common.Appearance.Themes.ThemeSettings", resourceCulture);
            }
        }
        
        public static string Common_Appearance_Themes_TransparentBackground {
            get {
                return ResourceManager.GetString("Common.Appearance.Themes.TransparentBackground", resourceCulture);
            }
        }
        
        public static string Common_AppName {
            get {
                return ResourceManager.GetString("Common.AppName", resourceCulture);
            }
        }
        
        public static string Common_Characters_Axel_ConnectionIssue {
            get {
                return ResourceManager.GetString("Common.Characters.Axel.ConnectionIssue", resourceCulture);
            }
        }
        
        public static string Common_Characters_Axel_Daily {
            get {
                return ResourceManager.GetString("Common.Characters.Axel.Daily", resourceCulture);
            }
        }
        
        public static string Common_Characters_Fiona_ConnectionIssue {
            get {
                return ResourceManager.GetString("Common.Characters.Fiona.ConnectionIssue", resourceCulture);
            }
        }
        
        public static string Common_Characters_Fiona_Daily {
            get {
                return ResourceManager.GetString("Common.Characters.Fiona.Daily", resourceCulture);
            }
        }
        
        public static string Common_Characters_Kai_ConnectionIssue {
            get {
                return ResourceManager.GetString("Common.Characters.Kai.ConnectionIssue", resourceCulture);
            }
        }
        
        public static string Common_Characters_Kai_Daily {
            get {
                return ResourceManager.GetString("Common.Characters.Kai.Daily", resourceCulture);
            }
        }
        
        public static string Common_Characters_Luna_ConnectionIssue {
            get {
                return ResourceManager.GetString("Common.Characters.Luna.ConnectionIssue", resourceCulture);
            }
        }
        
        public static string Common_Characters_Luna_Daily {
            get {
                return ResourceManager.GetString("Common.Characters.Luna.Daily", resourceCulture);
            }
        }
        
        public static string Common_Characters_Ixmelia_ConnectionIssue {
            get {
                return ResourceManager.GetString("Common.Characters.Ixmelia.ConnectionIssue", resourceCulture);
            }
        }
        
        public static string Common_Characters_Ixmelia_Daily {
            get {
                return ResourceManager.GetString("Common.Characters.Ixmelia.Daily", resourceCulture);
            }
        }
        
        public static string Common_Errors_AnError {
            get {
                return ResourceManager.GetString("Common.Errors.AnError", resourceCulture);
            }
        }
        
        public static string Common_Errors_Error {
            get {
                return ResourceManager.GetString("Common.Errors.Error", resourceCulture);
            }
        }
        
        public static string Common_Errors_FeatureKollectionFail {
            get {
                return ResourceManager.GetString("Common.Errors.FeatureKollectionFail", resourceCulture);
            }
        }
        
        public static string Common_Errors_ZendaviaCrashReport {
            get {
                return ResourceManager.GetString("Common.Errors.ZendaviaCrashReport", resourceCulture);
            }
        }
        
        public static string Common_Errors_PaymentTimeout {
            get {
                return ResourceManager.GetString("Common.Errors.PaymentTimeout", resourceCulture);
            }
        }
        
        public static string Common_Errors_PlusKollectionFail {
            get {
                return ResourceManager.GetString("Common.Errors.PlusKollectionFail", resourceCulture);
            }
        }
        
        public static string Common_Errors_SessionRefreshFail {
            get {
                return ResourceManager.GetString("Common.Errors.SessionRefreshFail", resourceCulture);
            }
        }
        
        public static string Common_Errors_SomethingWrong {
            get {
                return ResourceManager.GetString("Common.Errors.SomethingWrong", resourceCulture);
            }
        }
        
        public static string Common_Errors_SomethingWrongPayment {
            get {
                return ResourceManager.GetString("Common.Errors.SomethingWrongPayment", resourceCulture);
            }
        }
        
        public static string Common_Errors_UHOHZendaviaProblem {
            get {
                return ResourceManager.GetString("Common.Errors.UHOHZendaviaProblem", resourceCulture);
            }
        }
        
        public static string Common_Filters_All {
            get {
                return ResourceManager.GetString("Common.Filters.All", resourceCulture);
            }
        }
        
        public static string Common_Filters_Featured {
            get {
                return ResourceManager.GetString("Common.Filters.Featured", resourceCulture);
            }
        }
        
        public static string Common_Filters_Filter {
            get {
                return ResourceManager.GetString("Common.Filters.Filter", resourceCulture);
            }
        }
        
        public static string Common_Filters_Filters {
            get {
                return ResourceManager.GetString("Common.Filters.Filters", resourceCulture);
            }
        }
        
        public static string Common_Filters_Genre {
            get {
                return ResourceManager.GetString("Common.Filters.Genre", resourceCulture);
            }
        }
        
        public static string Common_Filters_Genres {
            get {
                return ResourceManager.GetString("Common.Filters.Genres", resourceCulture);
            }
        }
        
        public static string Common_Filters_LibrarySections_AddGamesFmt {
            get {
                return ResourceManager.GetString("Common.Filters.LibrarySections.AddGamesFmt", resourceCulture);
            }
        }
        
        public static string Common_Filters_LibrarySections_CouldNotUpdateSub {
            get {
                return ResourceManager.GetString("Common.Filters.LibrarySections.CouldNotUpdateSub", resourceCulture);
            }
        }
        
        public static string Common_Filters_LibrarySections_LibraryNotRefreshed {
            get {
                return ResourceManager.GetString("Common.Filters.LibrarySections.LibraryNotRefreshed", resourceCulture);
            }
        }
        
        public static string Common_Filters_LibrarySections_RemoveGamesFmt {
            get {
                return ResourceManager.GetString("Common.Filters.LibrarySections.RemoveGamesFmt", resourceCulture);
            }
        }
        
        public static string Common_Filters_LibrarySections_SubWorkedLibraryFailed {
            get {
                return ResourceManager.GetString("Common.Filters.LibrarySections.SubWorkedLibraryFailed", resourceCulture);
            }
        }
        
        public static string Common_Filters_MostPlayed {
            get {
                return ResourceManager.GetString("Common.Filters.MostPlayed", resourceCulture);
            }
        }
        
        public static string Common_Filters_NewReleases {
            get {
                return ResourceManager.GetString("Common.Filters.NewReleases", resourceCulture);
            }
        }
        
        public static string Common_Filters_NoSearchResultsCurrentFilters {
            get {
                return ResourceManager.GetString("Common.Filters.NoSearchResultsCurrentFilters", resourceCulture);
            }
        }
        
        public static string Common_Filters_NoSearchResultsForFmt {
            get {
                return ResourceManager.GetString("Common.Filters.NoSearchResultsForFmt", resourceCulture);
            }
        }
        
        public static string Common_Filters_PreReleases {
            get {
                return ResourceManager.GetString("Common.Filters.PreReleases", resourceCulture);
            }
        }
        
        public static string Common_Filters_SavedLists {
            get {
                return ResourceManager.GetString("Common.Filters.SavedLists", resourceCulture);
            }
        }
        
        public static string Common_Filters_SuggestedLists {
            get {
                return ResourceManager.GetString("Common.Filters.SuggestedLists", resourceCulture);
            }
        }
        
        public static string Common_Filters_TopSellers {
            get {
                return ResourceManager.GetString("Common.Filters.TopSellers", resourceCulture);
            }
        }
        
        public static string Common_Filters_UpcomingReleases {
            get {
                return ResourceManager.GetString("Common.Filters.UpcomingReleases", resourceCulture);
            }
        }
        
        public static string Common_Items_Achievement {
            get {
                return ResourceManager.GetString("Common.Items.Achievement", resourceCulture);
            }
        }
        
        public static string Common_Items_Achievements {
            get {
                return ResourceManager.GetString("Common.Items.Achievements", resourceCulture);
            }
        }
        
        public static string Common_Items_Currencies {
            get {
                return ResourceManager.GetString("Common.Items.Currencies", resourceCulture);
            }
        }
        
        public static string Common_Items_Currency {
            get {
                return ResourceManager.GetString("Common.Items.Currency", resourceCulture);
            }
        }
        
        public static string Common_Items_CurrencyItems {
            get {
                return ResourceManager.GetString("Common.Items.CurrencyItems", resourceCulture);
            }
        }
        
        public static string Common_Items_CurrencyOption {
            get {
                return ResourceManager.GetString("Common.Items.CurrencyOption", resourceCulture);
            }
        }
        
        public static string Common_Items_CurrencyOptions {
            get {
                return ResourceManager.GetString("Common.Items.CurrencyOptions", resourceCulture);
            }
        }
        
        public static string Common_Items_Dlc {
            get {
                return ResourceManager.GetString("Common.Items.Dlc", resourceCulture);
            }
        }
        
        public static string Common_Items_Dlcs {
            get {
                return ResourceManager.GetString("Common.Items.Dlcs", resourceCulture);
            }
        }
        
        public static string Common_Items_Event {
            get {
                return ResourceManager.GetString("Common.Items.Event", resourceCulture);
            }
        }
        
        public static string Common_Items_Events {
            get {
                return ResourceManager.GetString("Common.Items.Events", resourceCulture);
            }
        }
        
        public static string Common_Items_Game {
            get {
                return ResourceManager.GetString("Common.Items.Game", resourceCulture);
            }
        }
        
        public static string Common_Items_Games {
            get {
                return ResourceManager.GetString("Common.Items.Games", resourceCulture);
            }
        }
        
        public static string Common_Items_Item {
            get {
                return ResourceManager.GetString("Common.Items.Item", resourceCulture);
            }
        }
        
        public static string Common_Items_ItemCategories {
            get {
                return ResourceManager.GetString("Common.Items.ItemCategories", resourceCulture);
            }
        }
        
        public static string Common_Items_ItemCategory {
            get {
                return ResourceManager.GetString("Common.Items.ItemCategory", resourceCulture);
            }
        }
        
        public static string Common_Items_Items {
            get {
                return ResourceManager.GetString("Common.Items.Items", resourceCulture);
            }
        }
        
        public static string Common_Items_Kredit {
            get {
                return ResourceManager.GetString("Common.Items.Kredit", resourceCulture);
            }
        }
        
        public static string Common_Items_Kredits {
            get {
                return ResourceManager.GetString("Common.Items.Kredits", resourceCulture);
            }
        }
        
        public static string Common_Items_Subscription {
            get {
                return ResourceManager.GetString("Common.Items.Subscription", resourceCulture);
            }
        }
        
        public static string Common_Items_SubscriptionOption {
            get {
                return ResourceManager.GetString("Common.Items.SubscriptionOption", resourceCulture);
            }
        }
        
        public static string Common_Items_SubscriptionOptions {
            get {
                return ResourceManager.GetString("Common.Items.SubscriptionOptions", resourceCulture);
            }
        }
        
        public static string Common_Items_Subscriptions {
            get {
                return ResourceManager.GetString("Common.Items.Subscriptions", resourceCulture);
            }
        }
        
        public static string Common_ZendaviaPlus_CancelAnytime {
            get {
                return ResourceManager.GetString("Common.ZendaviaPlus.CancelAnytime", resourceCulture);
            }
        }
        
        public static string Common_ZendaviaPlus_FreeTrial {
            get {
                return ResourceManager.GetString("Common.ZendaviaPlus.FreeTrial", resourceCulture);
            }
        }
        
        public static string Common_ZendaviaPlus_ZendaviaPlus {
            get {
                return ResourceManager.GetString("Common.ZendaviaPlus.ZendaviaPlus", resourceCulture);
            }
        }
        
        public static string Common_ZendaviaPlus_Plus {
            get {
                return ResourceManager.GetString("Common.ZendaviaPlus.Plus", resourceCulture);
            }
        }
        
        public static string Common_ZendaviaPlus_PricePerMonth {
            get {
                return ResourceManager.GetString("Common.ZendaviaPlus.PricePerMonth", resourceCulture);
            }
        }
        
        public static string Common_ZendaviaPlus_PricePerMonthFmt {
            get {
                return ResourceManager.GetString("Common.ZendaviaPlus.PricePerMonthFmt", resourceCulture);
            }
        }
        
        public static string Common_ZendaviaPlus_UnlockPlus {
            get {
                return ResourceManager.GetString("Common.ZendaviaPlus.UnlockPlus", resourceCulture);
            }
        }
        
        public static string Common_Localizations_AchievementLocalization {
            get {
                return ResourceManager.GetString("Common.Localizations.AchievementLocalization", resourceCulture);
            }
        }
        
        public static string Common_Localizations_CurrencyLocalization {
            get {
                return ResourceManager.GetString("Common.Localizations.CurrencyLocalization", resourceCulture);
            }
        }
        
        public static string Common_Localizations_CurrencyOptionLocalization {
            get {
                return ResourceManager.GetString("Common.Localizations.CurrencyOptionLocalization", resourceCulture);
            }
        }
        
        public static string Common_Localizations_DlcLocalization {
            get {
                return ResourceManager.GetString("Common.Localizations.DlcLocalization", resourceCulture);
            }
        }
        
        public static string Common_Localizations_EventLocalization {
            get {
                return ResourceManager.GetString("Common.Localizations.EventLocalization", resourceCulture);
            }
        }
        
        public static string Common_Localizations_GameLocalization {
            get {
                return ResourceManager.GetString("Common.Localizations.GameLocalization", resourceCulture);
            }
        }
        
        public static string Common_Localizations_ItemCategoryLocalization {
            get {
                return ResourceManager.GetString("Common.Localizations.ItemCategoryLocalization", resourceCulture);
            }
        }
        
        public static string Common_Localizations_ItemLocalization {
            get {
                return ResourceManager.GetString("Common.Localizations.ItemLocalization", resourceCulture);
            }
        }
        
        public static string Common_Localizations_Language {
            get {
                return ResourceManager.GetString("Common.Localizations.Language", resourceCulture);
            }
        }
        
        public static string Common_Localizations_LanguageId {
            get {
                return ResourceManager.GetString("Common.Localizations.LanguageId", resourceCulture);
            }
        }
        
        public static string Common_Localizations_Languages {
            get {
                return ResourceManager.GetString("Common.Localizations.Languages", resourceCulture);
            }
        }
        
        public static string Common_Localizations_Localization {
            get {
                return ResourceManager.GetString("Common.Localizations.Localization", resourceCulture);
            }
        }
        
        public static string Common_Localizations_Localizations {
            get {
                return ResourceManager.GetString("Common.Localizations.Localizations", resourceCulture);
            }
        }
        
        public static string Common_Localizations_SubscriptionLocalization {
            get {
                return ResourceManager.GetString("Common.Localizations.SubscriptionLocalization", resourceCulture);
            }
        }
        
        public static string Common_Localizations_SubscriptionOptionLocalization {
            get {
                return ResourceManager.GetString("Common.Localizations.SubscriptionOptionLocalization", resourceCulture);
            }
        }
        
        public static string Common_Misc_About {
            get {
                return ResourceManager.GetString("Common.Misc.About", resourceCulture);
            }
        }
        
        public static string Common_Misc_ActivePage {
            get {
                return ResourceManager.GetString("Common.Misc.ActivePage", resourceCulture);
            }
        }
        
        public static string Common_Misc_Amount {
            get {
                return ResourceManager.GetString("Common.Misc.Amount", resourceCulture);
            }
        }
        
        public static string Common_Misc_Analytics {
            get {
                return ResourceManager.GetString("Common.Misc.Analytics", resourceCulture);
            }
        }
        
        public static string Common_Misc_ByFMT {
            get {
                return ResourceManager.GetString("Common.Misc.ByFMT", resourceCulture);
            }
        }
        
        public static string Common_Misc_ByUnknown {
            get {
                return ResourceManager.GetString("Common.Misc.ByUnknown", resourceCulture);
            }
        }
        
        public static string Common_Misc_Coming_Soon {
            get {
                return ResourceManager.GetString("Common.Misc.Coming Soon", resourceCulture);
            }
        }
        
        public static string Common_Misc_Confirmation {
            get {
                return ResourceManager.GetString("Common.Misc.Confirmation", resourceCulture);
            }
        }
        
        public static string Common_Misc_ConfirmDeleteFmt {
            get {
                return ResourceManager.GetString("Common.Misc.ConfirmDeleteFmt", resourceCulture);
            }
        }
        
        public static string Common_Misc_ConfirmDeleteGeneric {
            get {
                return ResourceManager.GetString("Common.Misc.ConfirmDeleteGeneric", resourceCulture);
            }
        }
        
        public static string Common_Misc_CouldNotSetVer {
            get {
                return ResourceManager.GetString("Common.Misc.CouldNotSetVer", resourceCulture);
            }
        }
        
        public static string Common_Misc_Countries {
            get {
                return ResourceManager.GetString("Common.Misc.Countries", resourceCulture);
            }
        }
        
        public static string Common_Misc_Country {
            get {
                return ResourceManager.GetString("Common.Misc.Country", resourceCulture);
            }
        }
        
        public static string Common_Misc_CurrentVersionFmt {
            get {
                return ResourceManager.GetString("Common.Misc.CurrentVersionFmt", resourceCulture);
            }
        }
        
        public static string Common_Misc_Description {
            get {
                return ResourceManager.GetString("Common.Misc.Description", resourceCulture);
            }
        }
        
        public static string Common_Misc_Details {
            get {
                return ResourceManager.GetString("Common.Misc.Details", resourceCulture);
            }
        }
        
        public static string Common_Misc_EnterNameToDeleteFmt {
            get {
                return ResourceManager.GetString("Common.Misc.EnterNameToDeleteFmt", resourceCulture);
            }
        }
        
        public static string Common_Misc_File {
            get {
                return ResourceManager.GetString("Common.Misc.File", resourceCulture);
            }
        }
        
        public static string Common_Misc_Game {
            get {
                return ResourceManager.GetString("Common.Misc.Game", resourceCulture);
            }
        }
        
        public static string Common_Misc_General {
            get {
                return ResourceManager.GetString("Common.Misc.General", resourceCulture);
            }
        }
        
        public static string Common_Misc_Icon {
            get {
                return ResourceManager.GetString("Common.Misc.Icon", resourceCulture);
            }
        }
        
        public static string Common_Misc_Id {
            get {
                return ResourceManager.GetString("Common.Misc.Id", resourceCulture);
            }
        }
        
        public static string Common_Misc_ImageDimensionsFmt {
            get {
                return ResourceManager.GetString("Common.Misc.ImageDimensionsFmt", resourceCulture);
            }
        }
        
        public static string Common_Misc_InactivePage {
            get {
                return ResourceManager.GetString("Common.Misc.InactivePage", resourceCulture);
            }
        }
        
        public static string Common_Misc_Information {
            get {
                return ResourceManager.GetString("Common.Misc.Information", resourceCulture);
            }
        }
        
        public static string Common_Misc_Minimum {
            get {
                return ResourceManager.GetString("Common.Misc.Minimum", resourceCulture);
            }
        }
        
        public static string Common_Misc_MoreDetails {
            get {
                return ResourceManager.GetString("Common.Misc.MoreDetails", resourceCulture);
            }
        }
        
        public static string Common_Misc_MoreOptions {
            get {
                return ResourceManager.GetString("Common.Misc.MoreOptions", resourceCulture);
            }
        }
        
        public static string Common_Misc_Name {
            get {
                return ResourceManager.GetString("Common.Misc.Name", resourceCulture);
            }
        }
        
        public static string Common_Misc_NoMatchesFound {
            get {
                return ResourceManager.GetString("Common.Misc.NoMatchesFound", resourceCulture);
            }
        }
        
        public static string Common_Misc_None {
            get {
                return ResourceManager.GetString("Common.Misc.None", resourceCulture);
            }
        }
        
        public static string Common_Misc_NotApplicableAbbrev {
            get {
                return ResourceManager.GetString("Common.Misc.NotApplicableAbbrev", resourceCulture);
            }
        }
        
        public static string Common_Misc_NotRequired {
            get {
                return ResourceManager.GetString("Common.Misc.NotRequired", resourceCulture);
            }
        }
        
        public static string Common_Misc_OwnedTooLong {
            get {
                return ResourceManager.GetString("Common.Misc.OwnedTooLong", resourceCulture);
            }
        }
        
        public static string Common_Misc_PercentageCompleteFmt {
            get {
                return ResourceManager.GetString("Common.Misc.PercentageCompleteFmt", resourceCulture);
            }
        }
        
        public static string Common_Misc_PercentagePausedFmt {
            get {
                return ResourceManager.GetString("Common.Misc.PercentagePausedFmt", resourceCulture);
            }
        }
        
        public static string Common_Misc_PlayedTooLong {
            get {
                return ResourceManager.GetString("Common.Misc.PlayedTooLong", resourceCulture);
            }
        }
        
        public static string Common_Misc_PreviewBuild {
            get {
                return ResourceManager.GetString("Common.Misc.PreviewBuild", resourceCulture);
            }
        }
        
        public static string Common_Misc_Rating {
            get {
                return ResourceManager.GetString("Common.Misc.Rating", resourceCulture);
            }
        }
        
        public static string Common_Misc_Recommended {
            get {
                return ResourceManager.GetString("Common.Misc.Recommended", resourceCulture);
            }
        }
        
        public static string Common_Misc_Required {
            get {
                return ResourceManager.GetString("Common.Misc.Required", resourceCulture);
            }
        }
        
        public static string Common_Misc_Search {
            get {
                return ResourceManager.GetString("Common.Misc.Search", resourceCulture);
            }
        }
        
        public static string Common_Misc_SearchBar {
            get {
                return ResourceManager.GetString("Common.Misc.SearchBar", resourceCulture);
            }
        }
        
        public static string Common_Misc_ShowLess {
            get {
                return ResourceManager.GetString("Common.Misc.ShowLess", resourceCulture);
            }
        }
        
        public static string Common_Misc_ShowMore {
            get {
                return ResourceManager.GetString("Common.Misc.ShowMore", resourceCulture);
            }
        }
        
        public static string Common_Misc_Summary {
            get {
                return ResourceManager.GetString("Common.Misc.Summary", resourceCulture);
            }
        }
        
        public static string Common_Misc_Tags {
            get {
                return ResourceManager.GetString("Common.Misc.Tags", resourceCulture);
            }
        }
        
        public static string Common_Misc_ThankYou {
            get {
                return ResourceManager.GetString("Common.Misc.ThankYou", resourceCulture);
            }
        }
        
        public static string Common_Misc_TimeRemainingFmt {
            get {
                return ResourceManager.GetString("Common.Misc.TimeRemainingFmt", resourceCulture);
            }
        }
        
        public static string Common_Misc_Type {
            get {
                return ResourceManager.GetString("Common.Misc.Type", resourceCulture);
            }
        }
        
        public static string Common_Misc_Universal {
            get {
                return ResourceManager.GetString("Common.Misc.Universal", resourceCulture);
            }
        }
        
        public static string Common_Misc_Unknown {
            get {
                return ResourceManager.GetString("Common.Misc.Unknown", resourceCulture);
            }
        }
        
        public static string Common_Misc_UnknownName {
            get {
                return ResourceManager.GetString("Common.Misc.UnknownName", resourceCulture);
            }
        }
        
        public static string Common_Misc_UpdateVersionFmt {
            get {
                return ResourceManager.GetString("Common.Misc.UpdateVersionFmt", resourceCulture);
            }
        }
        
        public static string Common_Misc_UpdateVersionUnknown {
            get {
                return ResourceManager.GetString("Common.Misc.UpdateVersionUnknown", resourceCulture);
            }
        }
        
        public static string Common_Misc_VersionFmt {
            get {
                return ResourceManager.GetString("Common.Misc.VersionFmt", resourceCulture);
            }
        }
        
        public static string Common_Misc_Vibes {
            get {
                return ResourceManager.GetString("Common.Misc.Vibes", resourceCulture);
            }
        }
        
        public static string Common_Navigation_AdminHq {
            get {
                return ResourceManager.GetString("Common.Navigation.AdminHq", resourceCulture);
            }
        }
        
        public static string Common_Navigation_Apps {
            get {
                return ResourceManager.GetString("Common.Navigation.Apps", resourceCulture);
            }
        }
        
        public static string Common_Navigation_BizCenter {
            get {
                return ResourceManager.GetString("Common.Navigation.BizCenter", resourceCulture);
            }
        }
        
        public static string Common_Navigation_Builds {
            get {
                return ResourceManager.GetString("Common.Navigation.Builds", resourceCulture);
            }
        }
        
        public static string Common_Navigation_Bulletin {
            get {
                return ResourceManager.GetString("Common.Navigation.Bulletin", resourceCulture);
            }
        }
        
        public static string Common_Navigation_Dashboard {
            get {
                return ResourceManager.GetString("Common.Navigation.Dashboard", resourceCulture);
            }
        }
        
        public static string Common_Navigation_DevHq {
            get {
                return ResourceManager.GetString("Common.Navigation.DevHq", resourceCulture);
            }
        }
        
        public static string Common_Navigation_Downloads {
            get {
                return ResourceManager.GetString("Common.Navigation.Downloads", resourceCulture);
            }
        }
        
        public static string Common_Navigation_Echelon {
            get {
                return ResourceManager.GetString("Common.Navigation.Echelon", resourceCulture);
            }
        }
        
        public static string Common_Navigation_Featured {
            get {
                return ResourceManager.GetString("Common.Navigation.Featured", resourceCulture);
            }
        }
        
        public static string Common_Navigation_Friends {
            get {
                return ResourceManager.GetString("Common.Navigation.Friends", resourceCulture);
            }
        }
        
        public static string Common_Navigation_Home {
            get {
                return ResourceManager.GetString("Common.Navigation.Home", resourceCulture);
            }
        }
        
        public static string Common_Navigation_Insider {
            get {
                return ResourceManager.GetString("Common.Navigation.Insider", resourceCulture);
            }
        }
        
        public static string Common_Navigation_Kontent {
            get {
                return ResourceManager.GetString("Common.Navigation.Kontent", resourceCulture);
            }
        }
        
        public static string Common_Navigation_Library {
            get {
                return ResourceManager.GetString("Common.Navigation.Library", resourceCulture);
            }
        }
        
        public static string Common_Navigation_RecentlyPlayed {
            get {
                return ResourceManager.GetString("Common.Navigation.RecentlyPlayed", resourceCulture);
            }
        }
        
        public static string Common_Navigation_Store {
            get {
                return ResourceManager.GetString("Common.Navigation.Store", resourceCulture);
            }
        }
        
        public static string Common_Navigation_Stream {
            get {
                return ResourceManager.GetString("Common.Navigation.Stream", resourceCulture);
            }
        }
        
        public static string Common_Navigation_StreamLibrary {
            get {
                return ResourceManager.GetString("Common.Navigation.StreamLibrary", resourceCulture);
            }
        }
        
        public static string Common_Navigation_SuperDev {
            get {
                return ResourceManager.GetString("Common.Navigation.SuperDev", resourceCulture);
            }
        }
        
        public static string Common_Navigation_Terminal {
            get {
                return ResourceManager.GetString("Common.Navigation.Terminal", resourceCulture);
            }
        }
        
        public static string Common_Popup_AreSureDeletePlaylistFmt {
            get {
                return ResourceManager.GetString("Common.Popup.AreSureDeletePlaylistFmt", resourceCulture);
            }
        }
        
        public static string Common_Popup_AreSureOverwritePlaylistFmt {
            get {
                return ResourceManager.GetString("Common.Popup.AreSureOverwritePlaylistFmt", resourceCulture);
            }
        }
        
        public static string Common_Popup_AreYouSureDelete {
            get {
                return ResourceManager.GetString("Common.Popup.AreYouSureDelete", resourceCulture);
            }
        }
        
        public static string Common_Popup_AreYouSureDeleteFmt {
            get {
                return ResourceManager.GetString("Common.Popup.AreYouSureDeleteFmt", resourceCulture);
            }
        }
        
        public static string Common_Popup_Browse {
            get {
                return ResourceManager.GetString("Common.Popup.Browse", resourceCulture);
            }
        }
        
        public static string Common_Popup_BugReportSubmitted {
            get {
                return ResourceManager.GetString("Common.Popup.BugReportSubmitted", resourceCulture);
            }
        }
        
        public static string Common_Popup_Checkout {
            get {
                return ResourceManager.GetString("Common.Popup.Checkout", resourceCulture);
            }
        }
        
        public static string Common_Popup_ChooseInstall {
            get {
                return ResourceManager.GetString("Common.Popup.ChooseInstall", resourceCulture);
            }
        }
        
        public static string Common_Popup_ChooseRating {
            get {
                return ResourceManager.GetString("Common.Popup.ChooseRating", resourceCulture);
            }
        }
        
        public static string Common_Popup_Close {
            get {
                return ResourceManager.GetString("Common.Popup.Close", resourceCulture);
            }
        }
        
        public static string Common_Popup_ConfirmPin {
            get {
                return ResourceManager.GetString("Common.Popup.ConfirmPin", resourceCulture);
            }
        }
        
        public static string Common_Popup_CreateLocalGame {
            get {
                return ResourceManager.GetString("Common.Popup.CreateLocalGame", resourceCulture);
            }
        }
    }
}
