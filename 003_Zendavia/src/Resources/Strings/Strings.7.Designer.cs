namespace Zendavia.Resources.Strings {
    using System;
    
    
    public partial class Strings {
        
        public static string Templates_Developers_CurrencyOptions {
            get {
                return ResourceManager.GetString("Templates.Developers.CurrencyOptions", resourceCulture);
            }
        }
        
        public static string Templates_Developers_DLCBuilds {
            get {
                return ResourceManager.GetString("Templates.Developers.DLCBuilds", resourceCulture);
            }
        }
        
        public static string Templates_Developers_DLCMedia {
            get {
                return ResourceManager.GetString("Templates.Developers.DLCMedia", resourceCulture);
            }
        }
        
        public static string Templates_Developers_ItemCategories {
            get {
                return ResourceManager.GetString("Templates.Developers.ItemCategories", resourceCulture);
            }
        }
        
        public static string Templates_Developers_Items {
            get {
                return ResourceManager.GetString("Templates.Developers.Items", resourceCulture);
            }
        }
        
        public static string Templates_Developers_PriceUsd {
            get {
                return ResourceManager.GetString("Templates.Developers.PriceUsd", resourceCulture);
            }
        }
        
        public static string Templates_Developers_RefundRequests {
            get {
                return ResourceManager.GetString("Templates.Developers.RefundRequests", resourceCulture);
            }
        }
        
        public static string Templates_Developers_Schedule {
            get {
                return ResourceManager.GetString("Templates.Developers.Schedule", resourceCulture);
            }
        }
        
        public static string Templates_Developers_ScheduledReleases {
            get {
                return ResourceManager.GetString("Templates.Developers.ScheduledReleases", resourceCulture);
            }
        }
        
        public static string Templates_Developers_SearchFilters {
            get {
                return ResourceManager.GetString("Templates.Developers.SearchFilters", resourceCulture);
            }
        }
        
        public static string Templates_Developers_TechReqs {
            get {
                return ResourceManager.GetString("Templates.Developers.TechReqs", resourceCulture);
            }
        }
        
        public static string Templates_Developers_TerminalItems {
            get {
                return ResourceManager.GetString("Templates.Developers.TerminalItems", resourceCulture);
            }
        }
        
        public static string Templates_Social_Analytics {
            get {
                return ResourceManager.GetString("Templates.Social.Analytics", resourceCulture);
            }
        }
        
        public static string Templates_Social_Profile {
            get {
                return ResourceManager.GetString("Templates.Social.Profile", resourceCulture);
            }
        }
        
        public static string Templates_Social_Subscribed {
            get {
                return ResourceManager.GetString("Templates.Social.Subscribed", resourceCulture);
            }
        }
        
        public static string Templates_Social_Tier {
            get {
                return ResourceManager.GetString("Templates.Social.Tier", resourceCulture);
            }
        }
        
        public static string Templates_Users_Game {
            get {
                return ResourceManager.GetString("Templates.Users.Game", resourceCulture);
            }
        }
        
        public static string Templates_Users_GameItem {
            get {
                return ResourceManager.GetString("Templates.Users.GameItem", resourceCulture);
            }
        }
        
        public static string Templates_Users_GameSubscription {
            get {
                return ResourceManager.GetString("Templates.Users.GameSubscription", resourceCulture);
            }
        }
        
        public static string Templates_Users_Kreators {
            get {
                return ResourceManager.GetString("Templates.Users.Kreators", resourceCulture);
            }
        }
        
        public static string Templates_Users_Kredits {
            get {
                return ResourceManager.GetString("Templates.Users.Kredits", resourceCulture);
            }
        }
        
        public static string Templates_Users_SearchFilters {
            get {
                return ResourceManager.GetString("Templates.Users.SearchFilters", resourceCulture);
            }
        }
        
        public static string Templates_Users_Subscription {
            get {
                return ResourceManager.GetString("Templates.Users.Subscription", resourceCulture);
            }
        }
        public static string Toast_Profile_FailedPinSet {
            get {
                return ResourceManager.GetString("Toast.Profile.FailedPinSet", resourceCulture);
            }
        }
        
        public static string Toast_Profile_FailedProfileCreate {
            get {
                return ResourceManager.GetString("Toast.Profile.FailedProfileCreate", resourceCulture);
            }
        }
        
        public static string Toast_Profile_FailedProfileImage {
            get {
                return ResourceManager.GetString("Toast.Profile.FailedProfileImage", resourceCulture);
            }
        }
        
        public static string Toast_Profile_FailedRemovePIN {
            get {
                return ResourceManager.GetString("Toast.Profile.FailedRemovePIN", resourceCulture);
            }
        }
        
        public static string Toast_Profile_NoChanges {
            get {
                return ResourceManager.GetString("Toast.Profile.NoChanges", resourceCulture);
            }
        }
        
        public static string Toast_Profile_NoOtherChanges {
            get {
                return ResourceManager.GetString("Toast.Profile.NoOtherChanges", resourceCulture);
            }
        }
        public static string Toast_Profile_PINUpdateCancel {
            get {
                return ResourceManager.GetString("Toast.Profile.PINUpdateCancel", resourceCulture);
            }
        }
        
        public static string Toast_Profile_PINUpdated {
            get {
                return ResourceManager.GetString("Toast.Profile.PINUpdated", resourceCulture);
            }
        }
        
        public static string Toast_Profile_ProfileCreated {
            get {
                return ResourceManager.GetString("Toast.Profile.ProfileCreated", resourceCulture);
            }
        }
        
        public static string Toast_Profile_ProfileDeleted {
            get {
                return ResourceManager.GetString("Toast.Profile.ProfileDeleted", resourceCulture);
            }
        }
        
        public static string Toast_Profile_ProfileDeleteFail {
            get {
                return ResourceManager.GetString("Toast.Profile.ProfileDeleteFail", resourceCulture);
            }
        }
        
        public static string Toast_Profile_ProfileImageUpdated {
            get {
                return ResourceManager.GetString("Toast.Profile.ProfileImageUpdated", resourceCulture);
            }
        }
        
        public static string Toast_Profile_ProfileSaved {
            get {
                return ResourceManager.GetString("Toast.Profile.ProfileSaved", resourceCulture);
            }
        }
        
        public static string Toast_Profile_ProfileSaveFail {
            get {
                return ResourceManager.GetString("Toast.Profile.ProfileSaveFail", resourceCulture);
            }
        }
        
        public static string Toast_Profile_RemovedPIN {
            get {
                return ResourceManager.GetString("Toast.Profile.RemovedPIN", resourceCulture);
            }
        }
        
        public static string UserPages_AccountSettings_AddNewProfile {
            get {
                return ResourceManager.GetString("UserPages.AccountSettings.AddNewProfile", resourceCulture);
            }
        }
        
        public static string UserPages_AccountSettings_AddPin {
            get {
                return ResourceManager.GetString("UserPages.AccountSettings.AddPin", resourceCulture);
            }
        }
        
        public static string UserPages_AccountSettings_AddProfile {
            get {
                return ResourceManager.GetString("UserPages.AccountSettings.AddProfile", resourceCulture);
            }
        }
        
        public static string UserPages_AccountSettings_AIEnabled {
            get {
                return ResourceManager.GetString("UserPages.AccountSettings.AIEnabled", resourceCulture);
            }
        }
        
        public static string UserPages_AccountSettings_AllCarts {
            get {
                return ResourceManager.GetString("UserPages.AccountSettings.AllCarts", resourceCulture);
            }
        }
        
        public static string UserPages_AccountSettings_AllItems {
            get {
                return ResourceManager.GetString("UserPages.AccountSettings.AllItems", resourceCulture);
            }
        }
        
        public static string UserPages_AccountSettings_Bio {
            get {
                return ResourceManager.GetString("UserPages.AccountSettings.Bio", resourceCulture);
            }
        }
        
        public static string UserPages_AccountSettings_BiographyLength {
            get {
                return ResourceManager.GetString("UserPages.AccountSettings.BiographyLength", resourceCulture);
            }
        }
        
        public static string UserPages_AccountSettings_CancelPictureChange {
            get {
                return ResourceManager.GetString("UserPages.AccountSettings.CancelPictureChange", resourceCulture);
            }
        }
        
        public static string UserPages_AccountSettings_ConfirmPin {
            get {
                return ResourceManager.GetString("UserPages.AccountSettings.ConfirmPin", resourceCulture);
            }
        }
        
        public static string UserPages_AccountSettings_CreditCardAbbrev {
            get {
                return ResourceManager.GetString("UserPages.AccountSettings.CreditCardAbbrev", resourceCulture);
            }
        }
        
        public static string UserPages_AccountSettings_Date {
            get {
                return ResourceManager.GetString("UserPages.AccountSettings.Date", resourceCulture);
            }
        }
        
        public static string UserPages_AccountSettings_DeleteAccount {
            get {
                return ResourceManager.GetString("UserPages.AccountSettings.DeleteAccount", resourceCulture);
            }
        }
        
        public static string UserPages_AccountSettings_DisplayNameLength {
            get {
                return ResourceManager.GetString("UserPages.AccountSettings.DisplayNameLength", resourceCulture);
            }
        }
        
        public static string UserPages_AccountSettings_EditPin {
            get {
                return ResourceManager.GetString("UserPages.AccountSettings.EditPin", resourceCulture);
            }
        }
        
        public static string UserPages_AccountSettings_EditProfilePicture {
            get {
                return ResourceManager.GetString("UserPages.AccountSettings.EditProfilePicture", resourceCulture);
            }
        }
        
        public static string UserPages_AccountSettings_Email {
            get {
                return ResourceManager.GetString("UserPages.AccountSettings.Email", resourceCulture);
            }
        }
        
        public static string UserPages_AccountSettings_EnterBio {
            get {
                return ResourceManager.GetString("UserPages.AccountSettings.EnterBio", resourceCulture);
            }
        }
        
        public static string UserPages_AccountSettings_EnterPin {
            get {
                return ResourceManager.GetString("UserPages.AccountSettings.EnterPin", resourceCulture);
            }
        }
        
        public static string UserPages_AccountSettings_Integrations {
            get {
                return ResourceManager.GetString("UserPages.AccountSettings.Integrations", resourceCulture);
            }
        }
        
        public static string UserPages_AccountSettings_ZendaviaAdult {
            get {
                return ResourceManager.GetString("UserPages.AccountSettings.ZendaviaAdult", resourceCulture);
            }
        }
        
        public static string UserPages_AccountSettings_ZendaviaKid {
            get {
                return ResourceManager.GetString("UserPages.AccountSettings.ZendaviaKid", resourceCulture);
            }
        }
        
        public static string UserPages_AccountSettings_ZendaviaTeen {
            get {
                return ResourceManager.GetString("UserPages.AccountSettings.ZendaviaTeen", resourceCulture);
            }
        }
        
        public static string UserPages_AccountSettings_Solrelioler {
            get {
                return ResourceManager.GetString("UserPages.AccountSettings.Solrelioler", resourceCulture);
            }
        }
        
        public static string UserPages_AccountSettings_Locale {
            get {
                return ResourceManager.GetString("UserPages.AccountSettings.Locale", resourceCulture);
            }
        }
        
        public static string UserPages_AccountSettings_MaximumProfiles {
            get {
                return ResourceManager.GetString("UserPages.AccountSettings.MaximumProfiles", resourceCulture);
            }
        }
        
        public static string UserPages_AccountSettings_MoreOptions {
            get {
                return ResourceManager.GetString("UserPages.AccountSettings.MoreOptions", resourceCulture);
            }
        }
        
        public static string UserPages_AccountSettings_NoChangesSave {
            get {
                return ResourceManager.GetString("UserPages.AccountSettings.NoChangesSave", resourceCulture);
            }
        }
        
        public static string UserPages_AccountSettings_NoOtherChanges {
            get {
                return ResourceManager.GetString("UserPages.AccountSettings.NoOtherChanges", resourceCulture);
            }
        }
        
        public static string UserPages_AccountSettings_NoPaymentMethods {
            get {
                return ResourceManager.GetString("UserPages.AccountSettings.NoPaymentMethods", resourceCulture);
            }
        }
        
        public static string UserPages_AccountSettings_NoTransactions {
            get {
                return ResourceManager.GetString("UserPages.AccountSettings.NoTransactions", resourceCulture);
            }
        }
        
        public static string UserPages_AccountSettings_OrderDate {
            get {
                return ResourceManager.GetString("UserPages.AccountSettings.OrderDate", resourceCulture);
            }
        }
        
        public static string UserPages_AccountSettings_OrderId {
            get {
                return ResourceManager.GetString("UserPages.AccountSettings.OrderId", resourceCulture);
            }
        }
        
        public static string UserPages_AccountSettings_PaymentMethod {
            get {
                return ResourceManager.GetString("UserPages.AccountSettings.PaymentMethod", resourceCulture);
            }
        }
        
        public static string UserPages_AccountSettings_PaymentType {
            get {
                return ResourceManager.GetString("UserPages.AccountSettings.PaymentType", resourceCulture);
            }
        }
        
        public static string UserPages_AccountSettings_PinNoMatch {
            get {
                return ResourceManager.GetString("UserPages.AccountSettings.PinNoMatch", resourceCulture);
            }
        }
        
        public static string UserPages_AccountSettings_PinRemoved {
            get {
                return ResourceManager.GetString("UserPages.AccountSettings.PinRemoved", resourceCulture);
            }
        }
        
        public static string UserPages_AccountSettings_PinRemovedFailure {
            get {
                return ResourceManager.GetString("UserPages.AccountSettings.PinRemovedFailure", resourceCulture);
            }
        }
        
        public static string UserPages_AccountSettings_PinSetFailure {
            get {
                return ResourceManager.GetString("UserPages.AccountSettings.PinSetFailure", resourceCulture);
            }
        }
        
        public static string UserPages_AccountSettings_PinSetSuccess {
            get {
                return ResourceManager.GetString("UserPages.AccountSettings.PinSetSuccess", resourceCulture);
            }
        }
        
        public static string UserPages_AccountSettings_PinUpdated {
            get {
                return ResourceManager.GetString("UserPages.AccountSettings.PinUpdated", resourceCulture);
            }
        }
        
        public static string UserPages_AccountSettings_ProfileCreateFail {
            get {
                return ResourceManager.GetString("UserPages.AccountSettings.ProfileCreateFail", resourceCulture);
            }
        }
        
        public static string UserPages_AccountSettings_ProfileCreateSuccess {
            get {
                return ResourceManager.GetString("UserPages.AccountSettings.ProfileCreateSuccess", resourceCulture);
            }
        }
        
        public static string UserPages_AccountSettings_ProfileDeleted {
            get {
                return ResourceManager.GetString("UserPages.AccountSettings.ProfileDeleted", resourceCulture);
            }
        }
        
        public static string UserPages_AccountSettings_ProfileDeleteFail {
            get {
                return ResourceManager.GetString("UserPages.AccountSettings.ProfileDeleteFail", resourceCulture);
            }
        }
        
        public static string UserPages_AccountSettings_ProfileImage {
            get {
                return ResourceManager.GetString("UserPages.AccountSettings.ProfileImage", resourceCulture);
            }
        }
        
        public static string UserPages_AccountSettings_ProfileImageUpdated {
            get {
                return ResourceManager.GetString("UserPages.AccountSettings.ProfileImageUpdated", resourceCulture);
            }
        }
        
        public static string UserPages_AccountSettings_Profiles {
            get {
                return ResourceManager.GetString("UserPages.AccountSettings.Profiles", resourceCulture);
            }
        }
        
        public static string UserPages_AccountSettings_ProfileType {
            get {
                return ResourceManager.GetString("UserPages.AccountSettings.ProfileType", resourceCulture);
            }
        }
        
        public static string UserPages_AccountSettings_Purchase {
            get {
                return ResourceManager.GetString("UserPages.AccountSettings.Purchase", resourceCulture);
            }
        }
        
        public static string UserPages_AccountSettings_Region {
            get {
                return ResourceManager.GetString("UserPages.AccountSettings.Region", resourceCulture);
            }
        }
        
        public static string UserPages_AccountSettings_RemovePin {
            get {
                return ResourceManager.GetString("UserPages.AccountSettings.RemovePin", resourceCulture);
            }
        }
        
        public static string UserPages_AccountSettings_RemoveProfilePicture {
            get {
                return ResourceManager.GetString("UserPages.AccountSettings.RemoveProfilePicture", resourceCulture);
            }
        }
        
        public static string UserPages_AccountSettings_RequestRefund {
            get {
                return ResourceManager.GetString("UserPages.AccountSettings.RequestRefund", resourceCulture);
            }
        }
        
        public static string UserPages_AccountSettings_RequirePin {
            get {
                return ResourceManager.GetString("UserPages.AccountSettings.RequirePin", resourceCulture);
            }
        }
        
        public static string UserPages_AccountSettings_ResetEmailSent {
            get {
                return ResourceManager.GetString("UserPages.AccountSettings.ResetEmailSent", resourceCulture);
            }
        }
        
        public static string UserPages_AccountSettings_SavedProfile {
            get {
                return ResourceManager.GetString("UserPages.AccountSettings.SavedProfile", resourceCulture);
            }
        }
        
        public static string UserPages_AccountSettings_SaveProfile {
            get {
                return ResourceManager.GetString("UserPages.AccountSettings.SaveProfile", resourceCulture);
            }
        }
        
        public static string UserPages_AccountSettings_SaveProfileFail {
            get {
                return ResourceManager.GetString("UserPages.AccountSettings.SaveProfileFail", resourceCulture);
            }
        }
        
        public static string UserPages_AccountSettings_Select {
            get {
                return ResourceManager.GetString("UserPages.AccountSettings.Select", resourceCulture);
            }
        }
        
        public static string UserPages_AccountSettings_SetProfilePin {
            get {
                return ResourceManager.GetString("UserPages.AccountSettings.SetProfilePin", resourceCulture);
            }
        }
        
        public static string UserPages_AccountSettings_ShowAllCarts {
            get {
                return ResourceManager.GetString("UserPages.AccountSettings.ShowAllCarts", resourceCulture);
            }
        }
        
        public static string UserPages_AccountSettings_ShowAllItems {
            get {
                return ResourceManager.GetString("UserPages.AccountSettings.ShowAllItems", resourceCulture);
            }
        }
        
        public static string UserPages_AccountSettings_Status {
            get {
                return ResourceManager.GetString("UserPages.AccountSettings.Status", resourceCulture);
            }
        }
        
        public static string UserPages_AccountSettings_TransactionHistory {
            get {
                return ResourceManager.GetString("UserPages.AccountSettings.TransactionHistory", resourceCulture);
            }
        }
        
        public static string UserPages_AccountSettings_UploadImageSize {
            get {
                return ResourceManager.GetString("UserPages.AccountSettings.UploadImageSize", resourceCulture);
            }
        }
        
        public static string UserPages_AccountSettings_ViewProfile {
            get {
                return ResourceManager.GetString("UserPages.AccountSettings.ViewProfile", resourceCulture);
            }
        }
        
        public static string UserPages_AccountSettings_Volume {
            get {
                return ResourceManager.GetString("UserPages.AccountSettings.Volume", resourceCulture);
            }
        }
        
        public static string UserPages_AccountSettings_YourPaymentMethods {
            get {
                return ResourceManager.GetString("UserPages.AccountSettings.YourPaymentMethods", resourceCulture);
            }
        }
        
        public static string UserPages_AccountTypeSelection_AccessGames {
            get {
                return ResourceManager.GetString("UserPages.AccountTypeSelection.AccessGames", resourceCulture);
            }
        }
        
        public static string UserPages_AccountTypeSelection_AccessLibrary {
            get {
                return ResourceManager.GetString("UserPages.AccountTypeSelection.AccessLibrary", resourceCulture);
            }
        }
        
        public static string UserPages_AccountTypeSelection_BasicAiChat {
            get {
                return ResourceManager.GetString("UserPages.AccountTypeSelection.BasicAiChat", resourceCulture);
            }
        }
        
        public static string UserPages_AccountTypeSelection_BasicRecommendations {
            get {
                return ResourceManager.GetString("UserPages.AccountTypeSelection.BasicRecommendations", resourceCulture);
            }
        }
        
        public static string UserPages_AccountTypeSelection_BrowseKollections {
            get {
                return ResourceManager.GetString("UserPages.AccountTypeSelection.BrowseKollections", resourceCulture);
            }
        }
        
        public static string UserPages_AccountTypeSelection_ChooseAccount {
            get {
                return ResourceManager.GetString("UserPages.AccountTypeSelection.ChooseAccount", resourceCulture);
            }
        }
        
        public static string UserPages_AccountTypeSelection_CurseForgeSupport {
            get {
                return ResourceManager.GetString("UserPages.AccountTypeSelection.CurseForgeSupport", resourceCulture);
            }
        }
        
        public static string UserPages_AccountTypeSelection_EverythingZendavia {
            get {
                return ResourceManager.GetString("UserPages.AccountTypeSelection.EverythingZendavia", resourceCulture);
            }
        }
        
        public static string UserPages_AccountTypeSelection_EverythingYouNeed {
            get {
                return ResourceManager.GetString("UserPages.AccountTypeSelection.EverythingYouNeed", resourceCulture);
            }
        }
        
        public static string UserPages_AccountTypeSelection_FamilyProfiles {
            get {
                return ResourceManager.GetString("UserPages.AccountTypeSelection.FamilyProfiles", resourceCulture);
            }
        }
        
        public static string UserPages_AccountTypeSelection_FamilyProfilesFmt {
            get {
                return ResourceManager.GetString("UserPages.AccountTypeSelection.FamilyProfilesFmt", resourceCulture);
            }
        }
        
        public static string UserPages_AccountTypeSelection_Free {
            get {
                return ResourceManager.GetString("UserPages.AccountTypeSelection.Free", resourceCulture);
            }
        }
        
        public static string UserPages_AccountTypeSelection_KaiAssistant {
            get {
                return ResourceManager.GetString("UserPages.AccountTypeSelection.KaiAssistant", resourceCulture);
            }
        }
        
        public static string UserPages_AccountTypeSelection_PartnerApps {
            get {
                return ResourceManager.GetString("UserPages.AccountTypeSelection.PartnerApps", resourceCulture);
            }
        }
        
        public static string UserPages_AccountTypeSelection_Plus {
            get {
                return ResourceManager.GetString("UserPages.AccountTypeSelection.Plus", resourceCulture);
            }
        }
        
        public static string UserPages_AccountTypeSelection_Premium {
            get {
                return ResourceManager.GetString("UserPages.AccountTypeSelection.Premium", resourceCulture);
            }
        }
        
        public static string UserPages_AccountTypeSelection_PremiumUI {
            get {
                return ResourceManager.GetString("UserPages.AccountTypeSelection.PremiumUI", resourceCulture);
            }
        }
        
        public static string UserPages_AccountTypeSelection_ProChat {
            get {
                return ResourceManager.GetString("UserPages.AccountTypeSelection.ProChat", resourceCulture);
            }
        }
        
        public static string UserPages_AccountTypeSelection_Recommended {
            get {
                return ResourceManager.GetString("UserPages.AccountTypeSelection.Recommended", resourceCulture);
            }
        }
        
        public static string UserPages_AccountTypeSelection_SelectAccount {
            get {
                return ResourceManager.GetString("UserPages.AccountTypeSelection.SelectAccount", resourceCulture);
            }
        }
        
        public static string UserPages_AccountTypeSelection_SelectExperience {
            get {
                return ResourceManager.GetString("UserPages.AccountTypeSelection.SelectExperience", resourceCulture);
            }
        }
        
        public static string UserPages_AccountTypeSelection_SingleUser {
            get {
                return ResourceManager.GetString("UserPages.AccountTypeSelection.SingleUser", resourceCulture);
            }
        }
        
        public static string UserPages_AccountTypeSelection_StandardSupport {
            get {
                return ResourceManager.GetString("UserPages.AccountTypeSelection.StandardSupport", resourceCulture);
            }
        }
        
        public static string UserPages_AccountTypeSelection_UltimateExperience {
            get {
                return ResourceManager.GetString("UserPages.AccountTypeSelection.UltimateExperience", resourceCulture);
            }
        }
        
        public static string UserPages_AI_CharacterDailyFmt {
            get {
                return ResourceManager.GetString("UserPages.AI.CharacterDailyFmt", resourceCulture);
            }
        }
        
        public static string UserPages_AI_FindSomethingPlay {
            get {
                return ResourceManager.GetString("UserPages.AI.FindSomethingPlay", resourceCulture);
            }
        }
        
        public static string UserPages_AI_MessageCharacterFmt {
            get {
                return ResourceManager.GetString("UserPages.AI.MessageCharacterFmt", resourceCulture);
            }
        }
        
        public static string UserPages_AI_ReadyToUnlock {
            get {
                return ResourceManager.GetString("UserPages.AI.ReadyToUnlock", resourceCulture);
            }
        }
        
        public static string UserPages_AI_ReadyToUnlockFmt {
            get {
                return ResourceManager.GetString("UserPages.AI.ReadyToUnlockFmt", resourceCulture);
            }
        }
        
        public static string UserPages_AI_SemanticProperties_KaiGames {
            get {
                return ResourceManager.GetString("UserPages.AI.SemanticProperties.KaiGames", resourceCulture);
            }
        }
        
        public static string UserPages_AI_SemanticProperties_KaiResponse {
            get {
                return ResourceManager.GetString("UserPages.AI.SemanticProperties.KaiResponse", resourceCulture);
            }
        }
        
        public static string UserPages_AI_SemanticProperties_Queries {
            get {
                return ResourceManager.GetString("UserPages.AI.SemanticProperties.Queries", resourceCulture);
            }
        }
        
        public static string UserPages_AI_ViewMoreGames {
            get {
                return ResourceManager.GetString("UserPages.AI.ViewMoreGames", resourceCulture);
            }
        }
        
        public static string UserPages_Bookmark_Bookmark {
            get {
                return ResourceManager.GetString("UserPages.Bookmark.Bookmark", resourceCulture);
            }
        }
        
        public static string UserPages_Bookmark_Bookmarked {
            get {
                return ResourceManager.GetString("UserPages.Bookmark.Bookmarked", resourceCulture);
            }
        }
        
        public static string UserPages_Bookmark_RemoveBookmark {
            get {
                return ResourceManager.GetString("UserPages.Bookmark.RemoveBookmark", resourceCulture);
            }
        }
        
        public static string UserPages_Cart_Checkout {
            get {
                return ResourceManager.GetString("UserPages.Cart.Checkout", resourceCulture);
            }
        }
        
        public static string UserPages_Cart_Empty {
            get {
                return ResourceManager.GetString("UserPages.Cart.Empty", resourceCulture);
            }
        }
        
        public static string UserPages_Cart_MyCart {
            get {
                return ResourceManager.GetString("UserPages.Cart.MyCart", resourceCulture);
            }
        }
        
        public static string UserPages_Cart_Totals {
            get {
                return ResourceManager.GetString("UserPages.Cart.Totals", resourceCulture);
            }
        }
        
        public static string UserPages_Checkout_CardNumber {
            get {
                return ResourceManager.GetString("UserPages.Checkout.CardNumber", resourceCulture);
            }
        }
        
        public static string UserPages_Checkout_CompletePayment {
            get {
                return ResourceManager.GetString("UserPages.Checkout.CompletePayment", resourceCulture);
            }
        }
        
        public static string UserPages_Checkout_Cvv {
            get {
                return ResourceManager.GetString("UserPages.Checkout.Cvv", resourceCulture);
            }
        }
        
        public static string UserPages_Checkout_ExpDate {
            get {
                return ResourceManager.GetString("UserPages.Checkout.ExpDate", resourceCulture);
            }
        }
        
        public static string UserPages_Checkout_PostalCode {
            get {
                return ResourceManager.GetString("UserPages.Checkout.PostalCode", resourceCulture);
            }
        }
        
        public static string UserPages_CheckoutConfirmation_CardEndingWith {
            get {
                return ResourceManager.GetString("UserPages.CheckoutConfirmation.CardEndingWith", resourceCulture);
            }
        }
        
        public static string UserPages_CheckoutConfirmation_CardEndingWithFmt {
            get {
                return ResourceManager.GetString("UserPages.CheckoutConfirmation.CardEndingWithFmt", resourceCulture);
            }
        }
        
        public static string UserPages_CheckoutConfirmation_ContactInformation {
            get {
                return ResourceManager.GetString("UserPages.CheckoutConfirmation.ContactInformation", resourceCulture);
            }
        }
        
        public static string UserPages_CheckoutConfirmation_ContinueCheckout {
            get {
                return ResourceManager.GetString("UserPages.CheckoutConfirmation.ContinueCheckout", resourceCulture);
            }
        }
        
        public static string UserPages_CheckoutConfirmation_ContinueShopping {
            get {
                return ResourceManager.GetString("UserPages.CheckoutConfirmation.ContinueShopping", resourceCulture);
            }
        }
        
        public static string UserPages_CheckoutConfirmation_LootAcquired {
            get {
                return ResourceManager.GetString("UserPages.CheckoutConfirmation.LootAcquired", resourceCulture);
            }
        }
        
        public static string UserPages_CheckoutConfirmation_OrderSummary {
            get {
                return ResourceManager.GetString("UserPages.CheckoutConfirmation.OrderSummary", resourceCulture);
            }
        }
        
        public static string UserPages_CheckoutConfirmation_PaymentDetails {
            get {
                return ResourceManager.GetString("UserPages.CheckoutConfirmation.PaymentDetails", resourceCulture);
            }
        }
        
        public static string UserPages_CheckoutConfirmation_Qty {
            get {
                return ResourceManager.GetString("UserPages.CheckoutConfirmation.Qty", resourceCulture);
            }
        }
        
        public static string UserPages_Discover_GamesLike {
            get {
                return ResourceManager.GetString("UserPages.Discover.GamesLike", resourceCulture);
            }
        }
        
        public static string UserPages_Discover_GamesLikeFmt {
            get {
                return ResourceManager.GetString("UserPages.Discover.GamesLikeFmt", resourceCulture);
            }
        }
        
        public static string UserPages_Download_Active {
            get {
                return ResourceManager.GetString("UserPages.Download.Active", resourceCulture);
            }
        }
        
        public static string UserPages_Download_Complete {
            get {
                return ResourceManager.GetString("UserPages.Download.Complete", resourceCulture);
            }
        }
        
        public static string UserPages_Download_Completed {
            get {
                return ResourceManager.GetString("UserPages.Download.Completed", resourceCulture);
            }
        }
        
        public static string UserPages_Download_Current {
            get {
                return ResourceManager.GetString("UserPages.Download.Current", resourceCulture);
            }
        }
        
        public static string UserPages_Download_DownloadQueue {
            get {
                return ResourceManager.GetString("UserPages.Download.DownloadQueue", resourceCulture);
            }
        }
        
        public static string UserPages_Download_NoCurrentDownloads {
            get {
                return ResourceManager.GetString("UserPages.Download.NoCurrentDownloads", resourceCulture);
            }
        }
        
        public static string UserPages_Download_NoUploads {
            get {
                return ResourceManager.GetString("UserPages.Download.NoUploads", resourceCulture);
            }
        }
        
        public static string UserPages_Download_Progress {
            get {
                return ResourceManager.GetString("UserPages.Download.Progress", resourceCulture);
            }
        }
        
        public static string UserPages_Download_Queue {
            get {
                return ResourceManager.GetString("UserPages.Download.Queue", resourceCulture);
            }
        }
        
        public static string UserPages_Download_Size {
            get {
                return ResourceManager.GetString("UserPages.Download.Size", resourceCulture);
            }
        }
        
        public static string UserPages_FamilyProfile_ChooseCharacter {
            get {
                return ResourceManager.GetString("UserPages.FamilyProfile.ChooseCharacter", resourceCulture);
            }
        }
        
        public static string UserPages_FamilyProfile_FailedLoad {
            get {
                return ResourceManager.GetString("UserPages.FamilyProfile.FailedLoad", resourceCulture);
            }
        }
        
        public static string UserPages_FamilyProfile_FailedSelect {
            get {
                return ResourceManager.GetString("UserPages.FamilyProfile.FailedSelect", resourceCulture);
            }
        }
        
        public static string UserPages_FamilyProfile_Profiles {
            get {
                return ResourceManager.GetString("UserPages.FamilyProfile.Profiles", resourceCulture);
            }
        }
        
        public static string UserPages_GameDetails_AiCopilot {
            get {
                return ResourceManager.GetString("UserPages.GameDetails.AiCopilot", resourceCulture);
            }
        }
        
        public static string UserPages_GameDetails_AskFmt {
            get {
                return ResourceManager.GetString("UserPages.GameDetails.AskFmt", resourceCulture);
            }
        }
        
        public static string UserPages_GameDetails_BestStartingStrat {
            get {
                return ResourceManager.GetString("UserPages.GameDetails.BestStartingStrat", resourceCulture);
            }
        }
        
        public static string UserPages_GameDetails_ComingSoonZendavia {
            get {
                return ResourceManager.GetString("UserPages.GameDetails.ComingSoonZendavia", resourceCulture);
            }
        }
    }
}
