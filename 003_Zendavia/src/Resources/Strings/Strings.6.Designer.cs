#pragma warning disable 1591

namespace Zendavia.Resources.Strings {
    public partial class Strings {

        public static string PublicPages_Interact_Received {
            get {
                return ResourceManager.GetString("PublicPages.Interact.Received", resourceCulture);
            }
        }

        public static string PublicPages_Interact_Requested {
            get {
                return ResourceManager.GetString("PublicPages.Interact.Requested", resourceCulture);
            }
        }

        public static string PublicPages_Interact_SearchFriends {
            get {
                return ResourceManager.GetString("PublicPages.Interact.SearchFriends", resourceCulture);
            }
        }

        public static string PublicPages_Login_CreateAccount {
            get {
                return ResourceManager.GetString("PublicPages.Login.CreateAccount", resourceCulture);
            }
        }

        public static string PublicPages_Login_CreateZendaviaAccount {
            get {
                return ResourceManager.GetString("PublicPages.Login.CreateZendaviaAccount", resourceCulture);
            }
        }

        public static string PublicPages_Login_ForgotPassword {
            get {
                return ResourceManager.GetString("PublicPages.Login.ForgotPassword", resourceCulture);
            }
        }

        public static string PublicPages_Login_ForgotUsername {
            get {
                return ResourceManager.GetString("PublicPages.Login.ForgotUsername", resourceCulture);
            }
        }

        public static string PublicPages_Login_IncorrectCredentials {
            get {
                return ResourceManager.GetString("PublicPages.Login.IncorrectCredentials", resourceCulture);
            }
        }

        public static string PublicPages_Login_KeepMeLoggedIn {
            get {
                return ResourceManager.GetString("PublicPages.Login.KeepMeLoggedIn", resourceCulture);
            }
        }

        public static string PublicPages_Login_LogIn {
            get {
                return ResourceManager.GetString("PublicPages.Login.LogIn", resourceCulture);
            }
        }

        public static string PublicPages_Offline_GoOnline {
            get {
                return ResourceManager.GetString("PublicPages.Offline.GoOnline", resourceCulture);
            }
        }

        public static string PublicPages_Offline_PleaseCheckConnection {
            get {
                return ResourceManager.GetString("PublicPages.Offline.PleaseCheckConnection", resourceCulture);
            }
        }

        public static string PublicPages_Offline_RetryConnection {
            get {
                return ResourceManager.GetString("PublicPages.Offline.RetryConnection", resourceCulture);
            }
        }

        public static string PublicPages_Offline_YouAreOfflineMode {
            get {
                return ResourceManager.GetString("PublicPages.Offline.YouAreOfflineMode", resourceCulture);
            }
        }

        public static string PublicPages_Profile_Achievements {
            get {
                return ResourceManager.GetString("PublicPages.Profile.Achievements", resourceCulture);
            }
        }

        public static string PublicPages_Profile_AchievementScore {
            get {
                return ResourceManager.GetString("PublicPages.Profile.AchievementScore", resourceCulture);
            }
        }

        public static string PublicPages_Profile_All {
            get {
                return ResourceManager.GetString("PublicPages.Profile.All", resourceCulture);
            }
        }

        public static string PublicPages_Profile_Audio {
            get {
                return ResourceManager.GetString("PublicPages.Profile.Audio", resourceCulture);
            }
        }

        public static string PublicPages_Profile_Friends {
            get {
                return ResourceManager.GetString("PublicPages.Profile.Friends", resourceCulture);
            }
        }

        public static string PublicPages_Profile_Home {
            get {
                return ResourceManager.GetString("PublicPages.Profile.Home", resourceCulture);
            }
        }

        public static string PublicPages_Profile_Images {
            get {
                return ResourceManager.GetString("PublicPages.Profile.Images", resourceCulture);
            }
        }

        public static string PublicPages_Profile_Library {
            get {
                return ResourceManager.GetString("PublicPages.Profile.Library", resourceCulture);
            }
        }

        public static string PublicPages_Profile_Links {
            get {
                return ResourceManager.GetString("PublicPages.Profile.Links", resourceCulture);
            }
        }

        public static string PublicPages_Profile_NoAchievements {
            get {
                return ResourceManager.GetString("PublicPages.Profile.NoAchievements", resourceCulture);
            }
        }

        public static string PublicPages_Profile_NoFriends {
            get {
                return ResourceManager.GetString("PublicPages.Profile.NoFriends", resourceCulture);
            }
        }

        public static string PublicPages_Profile_NoGames {
            get {
                return ResourceManager.GetString("PublicPages.Profile.NoGames", resourceCulture);
            }
        }

        public static string PublicPages_Profile_NoPosts {
            get {
                return ResourceManager.GetString("PublicPages.Profile.NoPosts", resourceCulture);
            }
        }

        public static string PublicPages_Profile_NumberOfFriends {
            get {
                return ResourceManager.GetString("PublicPages.Profile.NumberOfFriends", resourceCulture);
            }
        }

        public static string PublicPages_Profile_Polls {
            get {
                return ResourceManager.GetString("PublicPages.Profile.Polls", resourceCulture);
            }
        }

        public static string PublicPages_Profile_Shop {
            get {
                return ResourceManager.GetString("PublicPages.Profile.Shop", resourceCulture);
            }
        }

        public static string PublicPages_Profile_Text {
            get {
                return ResourceManager.GetString("PublicPages.Profile.Text", resourceCulture);
            }
        }

        public static string PublicPages_Profile_Videos {
            get {
                return ResourceManager.GetString("PublicPages.Profile.Videos", resourceCulture);
            }
        }

        public static string PublicPages_Profile_ViewProfile {
            get {
                return ResourceManager.GetString("PublicPages.Profile.ViewProfile", resourceCulture);
            }
        }

        public static string PublicPages_Register_Agreement {
            get {
                return ResourceManager.GetString("PublicPages.Register.Agreement", resourceCulture);
            }
        }

        public static string PublicPages_Register_And {
            get {
                return ResourceManager.GetString("PublicPages.Register.And", resourceCulture);
            }
        }

        public static string PublicPages_Register_Max20Characters {
            get {
                return ResourceManager.GetString("PublicPages.Register.Max20Characters", resourceCulture);
            }
        }

        public static string PublicPages_Register_PasswordMustContain {
            get {
                return ResourceManager.GetString("PublicPages.Register.PasswordMustContain", resourceCulture);
            }
        }

        public static string PublicPages_Register_PasswordReqChars {
            get {
                return ResourceManager.GetString("PublicPages.Register.PasswordReqChars", resourceCulture);
            }
        }

        public static string PublicPages_Register_PasswordReqLower {
            get {
                return ResourceManager.GetString("PublicPages.Register.PasswordReqLower", resourceCulture);
            }
        }

        public static string PublicPages_Register_PasswordReqNumbers {
            get {
                return ResourceManager.GetString("PublicPages.Register.PasswordReqNumbers", resourceCulture);
            }
        }

        public static string PublicPages_Register_PasswordReqSpecial {
            get {
                return ResourceManager.GetString("PublicPages.Register.PasswordReqSpecial", resourceCulture);
            }
        }

        public static string PublicPages_Register_PasswordReqUpper {
            get {
                return ResourceManager.GetString("PublicPages.Register.PasswordReqUpper", resourceCulture);
            }
        }

        public static string PublicPages_Register_PrivacyPolicy {
            get {
                return ResourceManager.GetString("PublicPages.Register.PrivacyPolicy", resourceCulture);
            }
        }

        public static string PublicPages_Register_Register {
            get {
                return ResourceManager.GetString("PublicPages.Register.Register", resourceCulture);
            }
        }

        public static string PublicPages_Register_RegistrationSuccess {
            get {
                return ResourceManager.GetString("PublicPages.Register.RegistrationSuccess", resourceCulture);
            }
        }

        public static string PublicPages_Register_TermsOfService {
            get {
                return ResourceManager.GetString("PublicPages.Register.TermsOfService", resourceCulture);
            }
        }

        public static string PublicPages_RoleChoice_Activate {
            get {
                return ResourceManager.GetString("PublicPages.RoleChoice.Activate", resourceCulture);
            }
        }

        public static string PublicPages_RoleChoice_Active {
            get {
                return ResourceManager.GetString("PublicPages.RoleChoice.Active", resourceCulture);
            }
        }

        public static string PublicPages_RoleChoice_Admin {
            get {
                return ResourceManager.GetString("PublicPages.RoleChoice.Admin", resourceCulture);
            }
        }

        public static string PublicPages_RoleChoice_Create {
            get {
                return ResourceManager.GetString("PublicPages.RoleChoice.Create", resourceCulture);
            }
        }

        public static string PublicPages_RoleChoice_Gamer {
            get {
                return ResourceManager.GetString("PublicPages.RoleChoice.Gamer", resourceCulture);
            }
        }

        public static string PublicPages_RoleChoice_Organization {
            get {
                return ResourceManager.GetString("PublicPages.RoleChoice.Organization", resourceCulture);
            }
        }

        public static string PublicPages_RoleChoice_Select {
            get {
                return ResourceManager.GetString("PublicPages.RoleChoice.Select", resourceCulture);
            }
        }

        public static string PublicPages_RoleChoice_SelectRole {
            get {
                return ResourceManager.GetString("PublicPages.RoleChoice.SelectRole", resourceCulture);
            }
        }

        public static string PublicPages_RoleChoice_SuperDeveloper {
            get {
                return ResourceManager.GetString("PublicPages.RoleChoice.SuperDeveloper", resourceCulture);
            }
        }

        public static string PublicPages_RoleChoice_SuperKreator {
            get {
                return ResourceManager.GetString("PublicPages.RoleChoice.SuperKreator", resourceCulture);
            }
        }

        public static string Refunds_Auto {
            get {
                return ResourceManager.GetString("Refunds.Auto", resourceCulture);
            }
        }

        public static string Refunds_RefundRequested {
            get {
                return ResourceManager.GetString("Refunds.RefundRequested", resourceCulture);
            }
        }

        public static string Refunds_RefundRequests {
            get {
                return ResourceManager.GetString("Refunds.RefundRequests", resourceCulture);
            }
        }

        public static string Refunds_RequestRefund {
            get {
                return ResourceManager.GetString("Refunds.RequestRefund", resourceCulture);
            }
        }

        public static string Refunds_Responded {
            get {
                return ResourceManager.GetString("Refunds.Responded", resourceCulture);
            }
        }

        public static string Settings_AppSettings {
            get {
                return ResourceManager.GetString("Settings.AppSettings", resourceCulture);
            }
        }

        public static string Settings_ConfirmPassword {
            get {
                return ResourceManager.GetString("Settings.ConfirmPassword", resourceCulture);
            }
        }

        public static string Settings_CurrentPassword {
            get {
                return ResourceManager.GetString("Settings.CurrentPassword", resourceCulture);
            }
        }

        public static string Settings_NewPassword {
            get {
                return ResourceManager.GetString("Settings.NewPassword", resourceCulture);
            }
        }

        public static string Settings_Password {
            get {
                return ResourceManager.GetString("Settings.Password", resourceCulture);
            }
        }

        public static string Settings_ProfileImage {
            get {
                return ResourceManager.GetString("Settings.ProfileImage", resourceCulture);
            }
        }

        public static string Settings_SwapRole {
            get {
                return ResourceManager.GetString("Settings.SwapRole", resourceCulture);
            }
        }

        public static string Shells_Common_Cart {
            get {
                return ResourceManager.GetString("Shells.Common.Cart", resourceCulture);
            }
        }

        public static string Shells_Common_Info {
            get {
                return ResourceManager.GetString("Shells.Common.Info", resourceCulture);
            }
        }

        public static string Shells_Common_LogOut {
            get {
                return ResourceManager.GetString("Shells.Common.LogOut", resourceCulture);
            }
        }

        public static string Shells_Common_Menu {
            get {
                return ResourceManager.GetString("Shells.Common.Menu", resourceCulture);
            }
        }

        public static string Skins_ApplySkin {
            get {
                return ResourceManager.GetString("Skins.ApplySkin", resourceCulture);
            }
        }

        public static string Skins_AvailableSkins {
            get {
                return ResourceManager.GetString("Skins.AvailableSkins", resourceCulture);
            }
        }

        public static string Skins_Claimable {
            get {
                return ResourceManager.GetString("Skins.Claimable", resourceCulture);
            }
        }

        public static string Skins_ClaimSkin {
            get {
                return ResourceManager.GetString("Skins.ClaimSkin", resourceCulture);
            }
        }

        public static string Skins_CurrentSkin {
            get {
                return ResourceManager.GetString("Skins.CurrentSkin", resourceCulture);
            }
        }

        public static string Skins_Locked {
            get {
                return ResourceManager.GetString("Skins.Locked", resourceCulture);
            }
        }

        public static string Skins_LockedSkins {
            get {
                return ResourceManager.GetString("Skins.LockedSkins", resourceCulture);
            }
        }

        public static string Skins_MissedSkin {
            get {
                return ResourceManager.GetString("Skins.MissedSkin", resourceCulture);
            }
        }

        public static string Skins_MySkin {
            get {
                return ResourceManager.GetString("Skins.MySkin", resourceCulture);
            }
        }

        public static string Skins_MySkins {
            get {
                return ResourceManager.GetString("Skins.MySkins", resourceCulture);
            }
        }

        public static string Skins_NoClaimableSkins {
            get {
                return ResourceManager.GetString("Skins.NoClaimableSkins", resourceCulture);
            }
        }

        public static string Skins_NoClaimedSkins {
            get {
                return ResourceManager.GetString("Skins.NoClaimedSkins", resourceCulture);
            }
        }

        public static string Skins_NoLockedSkins {
            get {
                return ResourceManager.GetString("Skins.NoLockedSkins", resourceCulture);
            }
        }

        public static string Skins_Owned {
            get {
                return ResourceManager.GetString("Skins.Owned", resourceCulture);
            }
        }

        public static string Skins_Skins {
            get {
                return ResourceManager.GetString("Skins.Skins", resourceCulture);
            }
        }

        public static string Social_CommentsFmt {
            get {
                return ResourceManager.GetString("Social.CommentsFmt", resourceCulture);
            }
        }

        public static string Social_LikesFmt {
            get {
                return ResourceManager.GetString("Social.LikesFmt", resourceCulture);
            }
        }

        public static string Social_Subscribed {
            get {
                return ResourceManager.GetString("Social.Subscribed", resourceCulture);
            }
        }

        public static string Social_Tier {
            get {
                return ResourceManager.GetString("Social.Tier", resourceCulture);
            }
        }

        public static string Social_VotesFmt {
            get {
                return ResourceManager.GetString("Social.VotesFmt", resourceCulture);
            }
        }

        public static string SuperDeveloperPages_AccountSettings_Avatar {
            get {
                return ResourceManager.GetString("SuperDeveloperPages.AccountSettings.Avatar", resourceCulture);
            }
        }

        public static string SuperDeveloperPages_AccountSettings_PhoneNumber {
            get {
                return ResourceManager.GetString("SuperDeveloperPages.AccountSettings.PhoneNumber", resourceCulture);
            }
        }

        public static string SuperDeveloperPages_AccountSettings_PickAvatar {
            get {
                return ResourceManager.GetString("SuperDeveloperPages.AccountSettings.PickAvatar", resourceCulture);
            }
        }

        public static string SuperDeveloperPages_AccountSettings_ProfileImages {
            get {
                return ResourceManager.GetString("SuperDeveloperPages.AccountSettings.ProfileImages", resourceCulture);
            }
        }

        public static string SuperDeveloperPages_BusinessCenter_BankAccount {
            get {
                return ResourceManager.GetString("SuperDeveloperPages.BusinessCenter.BankAccount", resourceCulture);
            }
        }

        public static string SuperDeveloperPages_BusinessCenter_Firstbase {
            get {
                return ResourceManager.GetString("SuperDeveloperPages.BusinessCenter.Firstbase", resourceCulture);
            }
        }

        public static string SuperDeveloperPages_BusinessCenter_GetStarted {
            get {
                return ResourceManager.GetString("SuperDeveloperPages.BusinessCenter.GetStarted", resourceCulture);
            }
        }

        public static string SuperDeveloperPages_BusinessCenter_SolrelioKapital {
            get {
                return ResourceManager.GetString("SuperDeveloperPages.BusinessCenter.SolrelioKapital", resourceCulture);
            }
        }

        public static string SuperDeveloperPages_BusinessCenter_SolrelioKollect {
            get {
                return ResourceManager.GetString("SuperDeveloperPages.BusinessCenter.SolrelioKollect", resourceCulture);
            }
        }

        public static string SuperDeveloperPages_BusinessCenter_LegalEntity {
            get {
                return ResourceManager.GetString("SuperDeveloperPages.BusinessCenter.LegalEntity", resourceCulture);
            }
        }

        public static string SuperDeveloperPages_BusinessCenter_PaymentProcessing {
            get {
                return ResourceManager.GetString("SuperDeveloperPages.BusinessCenter.PaymentProcessing", resourceCulture);
            }
        }

        public static string SuperDeveloperPages_BusinessCenter_SmallBusinessCenter {
            get {
                return ResourceManager.GetString("SuperDeveloperPages.BusinessCenter.SmallBusinessCenter", resourceCulture);
            }
        }

        public static string SuperDeveloperPages_BusinessQuestionnaire_AreRegisteredBusiness {
            get {
                return ResourceManager.GetString("SuperDeveloperPages.BusinessQuestionnaire.AreRegisteredBusiness", resourceCulture);
            }
        }

        public static string SuperDeveloperPages_BusinessQuestionnaire_GetStarted {
            get {
                return ResourceManager.GetString("SuperDeveloperPages.BusinessQuestionnaire.GetStarted", resourceCulture);
            }
        }

        public static string SuperDeveloperPages_BusinessQuestionnaire_International {
            get {
                return ResourceManager.GetString("SuperDeveloperPages.BusinessQuestionnaire.International", resourceCulture);
            }
        }

        public static string SuperDeveloperPages_BusinessQuestionnaire_LaunchYourBusiness {
            get {
                return ResourceManager.GetString("SuperDeveloperPages.BusinessQuestionnaire.LaunchYourBusiness", resourceCulture);
            }
        }

        public static string SuperDeveloperPages_BusinessQuestionnaire_SmallBusinessCenter {
            get {
                return ResourceManager.GetString("SuperDeveloperPages.BusinessQuestionnaire.SmallBusinessCenter", resourceCulture);
            }
        }

        public static string SuperDeveloperPages_BusinessQuestionnaire_UsaOrCanada {
            get {
                return ResourceManager.GetString("SuperDeveloperPages.BusinessQuestionnaire.UsaOrCanada", resourceCulture);
            }
        }

        public static string SuperDeveloperPages_BusinessQuestionnaire_UsBusinessBankAccount {
            get {
                return ResourceManager.GetString("SuperDeveloperPages.BusinessQuestionnaire.UsBusinessBankAccount", resourceCulture);
            }
        }

        public static string SuperDeveloperPages_BusinessQuestionnaire_WhereAreYouLocated {
            get {
                return ResourceManager.GetString("SuperDeveloperPages.BusinessQuestionnaire.WhereAreYouLocated", resourceCulture);
            }
        }

        public static string SuperDeveloperPages_InformationCollection_BusinessDescription {
            get {
                return ResourceManager.GetString("SuperDeveloperPages.InformationCollection.BusinessDescription", resourceCulture);
            }
        }

        public static string SuperDeveloperPages_InformationCollection_BusinessUrl {
            get {
                return ResourceManager.GetString("SuperDeveloperPages.InformationCollection.BusinessUrl", resourceCulture);
            }
        }

        public static string SuperDeveloperPages_InformationCollection_City {
            get {
                return ResourceManager.GetString("SuperDeveloperPages.InformationCollection.City", resourceCulture);
            }
        }

        public static string SuperDeveloperPages_InformationCollection_EntityName {
            get {
                return ResourceManager.GetString("SuperDeveloperPages.InformationCollection.EntityName", resourceCulture);
            }
        }

        public static string SuperDeveloperPages_InformationCollection_PaymentProcessingQuestionnaire {
            get {
                return ResourceManager.GetString("SuperDeveloperPages.InformationCollection.PaymentProcessingQuestionnaire", resourceCulture);
            }
        }

        public static string SuperDeveloperPages_InformationCollection_PhoneNumber {
            get {
                return ResourceManager.GetString("SuperDeveloperPages.InformationCollection.PhoneNumber", resourceCulture);
            }
        }

        public static string SuperDeveloperPages_InformationCollection_PostalCode {
            get {
                return ResourceManager.GetString("SuperDeveloperPages.InformationCollection.PostalCode", resourceCulture);
            }
        }

        public static string SuperDeveloperPages_InformationCollection_StatementDescription {
            get {
                return ResourceManager.GetString("SuperDeveloperPages.InformationCollection.StatementDescription", resourceCulture);
            }
        }

        public static string SuperDeveloperPages_InformationCollection_StateProvince {
            get {
                return ResourceManager.GetString("SuperDeveloperPages.InformationCollection.StateProvince", resourceCulture);
            }
        }

        public static string SuperDeveloperPages_InformationCollection_StreetAddress {
            get {
                return ResourceManager.GetString("SuperDeveloperPages.InformationCollection.StreetAddress", resourceCulture);
            }
        }

        public static string SuperDeveloperPages_NewGame_BackgroundImage {
            get {
                return ResourceManager.GetString("SuperDeveloperPages.NewGame.BackgroundImage", resourceCulture);
            }
        }

        public static string SuperDeveloperPages_NewGame_BackgroundTitleCardImage {
            get {
                return ResourceManager.GetString("SuperDeveloperPages.NewGame.BackgroundTitleCardImage", resourceCulture);
            }
        }

        public static string SuperDeveloperPages_NewGame_CoverImage {
            get {
                return ResourceManager.GetString("SuperDeveloperPages.NewGame.CoverImage", resourceCulture);
            }
        }

        public static string SuperDeveloperPages_NewGame_Current {
            get {
                return ResourceManager.GetString("SuperDeveloperPages.NewGame.Current", resourceCulture);
            }
        }

        public static string SuperDeveloperPages_NewGame_DoubleSizeCover {
            get {
                return ResourceManager.GetString("SuperDeveloperPages.NewGame.DoubleSizeCover", resourceCulture);
            }
        }

        public static string SuperDeveloperPages_NewGame_Genres {
            get {
                return ResourceManager.GetString("SuperDeveloperPages.NewGame.Genres", resourceCulture);
            }
        }

        public static string SuperDeveloperPages_NewGame_NewGame {
            get {
                return ResourceManager.GetString("SuperDeveloperPages.NewGame.NewGame", resourceCulture);
            }
        }

        public static string SuperDeveloperPages_NewGame_NoGenres {
            get {
                return ResourceManager.GetString("SuperDeveloperPages.NewGame.NoGenres", resourceCulture);
            }
        }

        public static string SuperDeveloperPages_NewGame_NoPlayerModes {
            get {
                return ResourceManager.GetString("SuperDeveloperPages.NewGame.NoPlayerModes", resourceCulture);
            }
        }

        public static string SuperDeveloperPages_NewGame_PickBackground {
            get {
                return ResourceManager.GetString("SuperDeveloperPages.NewGame.PickBackground", resourceCulture);
            }
        }

        public static string SuperDeveloperPages_NewGame_PickBackgroundTitleCard {
            get {
                return ResourceManager.GetString("SuperDeveloperPages.NewGame.PickBackgroundTitleCard", resourceCulture);
            }
        }

        public static string SuperDeveloperPages_NewGame_PickCover {
            get {
                return ResourceManager.GetString("SuperDeveloperPages.NewGame.PickCover", resourceCulture);
            }
        }

        public static string SuperDeveloperPages_NewGame_PickTitleCard {
            get {
                return ResourceManager.GetString("SuperDeveloperPages.NewGame.PickTitleCard", resourceCulture);
            }
        }

        public static string SuperDeveloperPages_NewGame_PlayerModes {
            get {
                return ResourceManager.GetString("SuperDeveloperPages.NewGame.PlayerModes", resourceCulture);
            }
        }

        public static string SuperDeveloperPages_NewGame_TripleSizeCover {
            get {
                return ResourceManager.GetString("SuperDeveloperPages.NewGame.TripleSizeCover", resourceCulture);
            }
        }

        public static string SuperDeveloperPages_SalesDashboard_Game {
            get {
                return ResourceManager.GetString("SuperDeveloperPages.SalesDashboard.Game", resourceCulture);
            }
        }

        public static string SuperDeveloperPages_SalesDashboard_Items {
            get {
                return ResourceManager.GetString("SuperDeveloperPages.SalesDashboard.Items", resourceCulture);
            }
        }

        public static string SuperDeveloperPages_SalesDashboard_NetRevenue {
            get {
                return ResourceManager.GetString("SuperDeveloperPages.SalesDashboard.NetRevenue", resourceCulture);
            }
        }

        public static string SuperDeveloperPages_SalesDashboard_RefundRequests {
            get {
                return ResourceManager.GetString("SuperDeveloperPages.SalesDashboard.RefundRequests", resourceCulture);
            }
        }

        public static string SuperDeveloperPages_SalesDashboard_RevenueSources {
            get {
                return ResourceManager.GetString("SuperDeveloperPages.SalesDashboard.RevenueSources", resourceCulture);
            }
        }

        public static string SuperDeveloperPages_SalesDashboard_SalesDashboard {
            get {
                return ResourceManager.GetString("SuperDeveloperPages.SalesDashboard.SalesDashboard", resourceCulture);
            }
        }

        public static string SuperDeveloperPages_SalesDashboard_Units {
            get {
                return ResourceManager.GetString("SuperDeveloperPages.SalesDashboard.Units", resourceCulture);
            }
        }

        public static string SuperDeveloperPages_SalesDashboard_ViewGame {
            get {
                return ResourceManager.GetString("SuperDeveloperPages.SalesDashboard.ViewGame", resourceCulture);
            }
        }

        public static string SuperDeveloperPages_SuperDeveloper_Administration {
            get {
                return ResourceManager.GetString("SuperDeveloperPages.SuperDeveloper.Administration", resourceCulture);
            }
        }

        public static string SuperDeveloperPages_SuperDeveloper_BackgroundImage {
            get {
                return ResourceManager.GetString("SuperDeveloperPages.SuperDeveloper.BackgroundImage", resourceCulture);
            }
        }

        public static string SuperDeveloperPages_SuperDeveloper_BusinessUrl {
            get {
                return ResourceManager.GetString("SuperDeveloperPages.SuperDeveloper.BusinessUrl", resourceCulture);
            }
        }

        public static string SuperDeveloperPages_SuperDeveloper_GeneralInformation {
            get {
                return ResourceManager.GetString("SuperDeveloperPages.SuperDeveloper.GeneralInformation", resourceCulture);
            }
        }

        public static string SuperDeveloperPages_SuperDeveloper_Images {
            get {
                return ResourceManager.GetString("SuperDeveloperPages.SuperDeveloper.Images", resourceCulture);
            }
        }

        public static string SuperDeveloperPages_SuperDeveloper_Logo {
            get {
                return ResourceManager.GetString("SuperDeveloperPages.SuperDeveloper.Logo", resourceCulture);
            }
        }

        public static string SuperDeveloperPages_SuperDeveloper_OnPrimary {
            get {
                return ResourceManager.GetString("SuperDeveloperPages.SuperDeveloper.OnPrimary", resourceCulture);
            }
        }

        public static string SuperDeveloperPages_SuperDeveloper_PickBackground {
            get {
                return ResourceManager.GetString("SuperDeveloperPages.SuperDeveloper.PickBackground", resourceCulture);
            }
        }

        public static string SuperDeveloperPages_SuperDeveloper_PickTitleCard {
            get {
                return ResourceManager.GetString("SuperDeveloperPages.SuperDeveloper.PickTitleCard", resourceCulture);
            }
        }

        public static string SuperDeveloperPages_SuperDeveloper_Preview {
            get {
                return ResourceManager.GetString("SuperDeveloperPages.SuperDeveloper.Preview", resourceCulture);
            }
        }

        public static string SuperDeveloperPages_SuperDeveloper_Primary {
            get {
                return ResourceManager.GetString("SuperDeveloperPages.SuperDeveloper.Primary", resourceCulture);
            }
        }

        public static string SuperDeveloperPages_SuperDeveloper_SampleText {
            get {
                return ResourceManager.GetString("SuperDeveloperPages.SuperDeveloper.SampleText", resourceCulture);
            }
        }

        public static string SuperDeveloperPages_SuperDeveloper_Theme {
            get {
                return ResourceManager.GetString("SuperDeveloperPages.SuperDeveloper.Theme", resourceCulture);
            }
        }

        public static string SuperDeveloperPages_SuperDeveloper_TitleCard {
            get {
                return ResourceManager.GetString("SuperDeveloperPages.SuperDeveloper.TitleCard", resourceCulture);
            }
        }

        public static string Templates_Common_AccountSettings {
            get {
                return ResourceManager.GetString("Templates.Common.AccountSettings", resourceCulture);
            }
        }

        public static string Templates_Common_Bookmarks {
            get {
                return ResourceManager.GetString("Templates.Common.Bookmarks", resourceCulture);
            }
        }

        public static string Templates_Common_ChooseProfile {
            get {
                return ResourceManager.GetString("Templates.Common.ChooseProfile", resourceCulture);
            }
        }

        public static string Templates_Common_FriendNotification {
            get {
                return ResourceManager.GetString("Templates.Common.FriendNotification", resourceCulture);
            }
        }

        public static string Templates_Common_GoOffline {
            get {
                return ResourceManager.GetString("Templates.Common.GoOffline", resourceCulture);
            }
        }

        public static string Templates_Common_GoOnline {
            get {
                return ResourceManager.GetString("Templates.Common.GoOnline", resourceCulture);
            }
        }

        public static string Templates_Common_Help {
            get {
                return ResourceManager.GetString("Templates.Common.Help", resourceCulture);
            }
        }

        public static string Templates_Common_ZendaviaUpToDate {
            get {
                return ResourceManager.GetString("Templates.Common.ZendaviaUpToDate", resourceCulture);
            }
        }

        public static string Templates_Common_Local_Games {
            get {
                return ResourceManager.GetString("Templates.Common.Local Games", resourceCulture);
            }
        }

        public static string Templates_Common_LogOut {
            get {
                return ResourceManager.GetString("Templates.Common.LogOut", resourceCulture);
            }
        }

        public static string Templates_Common_Online {
            get {
                return ResourceManager.GetString("Templates.Common.Online", resourceCulture);
            }
        }

        public static string Templates_Common_Profile {
            get {
                return ResourceManager.GetString("Templates.Common.Profile", resourceCulture);
            }
        }

        public static string Templates_Common_ReportBug {
            get {
                return ResourceManager.GetString("Templates.Common.ReportBug", resourceCulture);
            }
        }

        public static string Templates_Common_Saved {
            get {
                return ResourceManager.GetString("Templates.Common.Saved", resourceCulture);
            }
        }

        public static string Templates_Common_Settings {
            get {
                return ResourceManager.GetString("Templates.Common.Settings", resourceCulture);
            }
        }

        public static string Templates_Common_SwapRole {
            get {
                return ResourceManager.GetString("Templates.Common.SwapRole", resourceCulture);
            }
        }

        public static string Templates_Common_UpdateAvailable {
            get {
                return ResourceManager.GetString("Templates.Common.UpdateAvailable", resourceCulture);
            }
        }

        public static string Templates_Developers_Achievements {
            get {
                return ResourceManager.GetString("Templates.Developers.Achievements", resourceCulture);
            }
        }

        public static string Templates_Developers_AddGames {
            get {
                return ResourceManager.GetString("Templates.Developers.AddGames", resourceCulture);
            }
        }

        public static string Templates_Developers_Builds {
            get {
                return ResourceManager.GetString("Templates.Developers.Builds", resourceCulture);
            }
        }

        public static string Templates_Developers_ConfirmDelete {
            get {
                return ResourceManager.GetString("Templates.Developers.ConfirmDelete", resourceCulture);
            }
        }

        public static string Templates_Developers_Currencies {
            get {
                return ResourceManager.GetString("Templates.Developers.Currencies", resourceCulture);
            }
        }
    }
}
#pragma warning restore 1591
