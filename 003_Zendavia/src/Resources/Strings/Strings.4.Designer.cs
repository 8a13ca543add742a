namespace Zendavia.Resources.Strings {
    using System;
    
    
    public partial class Strings {
        
        public static string Common_Store_Processor {
            get {
                return ResourceManager.GetString("Common.Store.Processor", resourceCulture);
            }
        }
        
        public static string Common_Store_PublishedBy {
            get {
                return ResourceManager.GetString("Common.Store.PublishedBy", resourceCulture);
            }
        }
        
        public static string Common_Store_Publisher {
            get {
                return ResourceManager.GetString("Common.Store.Publisher", resourceCulture);
            }
        }
        
        public static string Common_Store_Queued {
            get {
                return ResourceManager.GetString("Common.Store.Queued", resourceCulture);
            }
        }
        
        public static string Common_Store_Ram {
            get {
                return ResourceManager.GetString("Common.Store.Ram", resourceCulture);
            }
        }
        
        public static string Common_Store_ReleaseDate {
            get {
                return ResourceManager.GetString("Common.Store.ReleaseDate", resourceCulture);
            }
        }
        
        public static string Common_Store_ReleasesOn {
            get {
                return ResourceManager.GetString("Common.Store.ReleasesOn", resourceCulture);
            }
        }
        
        public static string Common_Store_ScheduledRelease {
            get {
                return ResourceManager.GetString("Common.Store.ScheduledRelease", resourceCulture);
            }
        }
        
        public static string Common_Store_Storage {
            get {
                return ResourceManager.GetString("Common.Store.Storage", resourceCulture);
            }
        }
        
        public static string Common_Store_StorePage {
            get {
                return ResourceManager.GetString("Common.Store.StorePage", resourceCulture);
            }
        }
        
        public static string Common_Store_Subtotal {
            get {
                return ResourceManager.GetString("Common.Store.Subtotal", resourceCulture);
            }
        }
        
        public static string Common_Store_Tax {
            get {
                return ResourceManager.GetString("Common.Store.Tax", resourceCulture);
            }
        }
        
        public static string Common_Store_Taxes {
            get {
                return ResourceManager.GetString("Common.Store.Taxes", resourceCulture);
            }
        }
        
        public static string Common_Store_TechRequirements {
            get {
                return ResourceManager.GetString("Common.Store.TechRequirements", resourceCulture);
            }
        }
        
        public static string Common_Store_Thumbnail {
            get {
                return ResourceManager.GetString("Common.Store.Thumbnail", resourceCulture);
            }
        }
        
        public static string Common_Store_Total {
            get {
                return ResourceManager.GetString("Common.Store.Total", resourceCulture);
            }
        }
        
        public static string Common_Store_Version {
            get {
                return ResourceManager.GetString("Common.Store.Version", resourceCulture);
            }
        }
        
        public static string Common_Store_Visibility {
            get {
                return ResourceManager.GetString("Common.Store.Visibility", resourceCulture);
            }
        }
        
        public static string Common_Times_Date {
            get {
                return ResourceManager.GetString("Common.Times.Date", resourceCulture);
            }
        }
        
        public static string Common_Times_DayAgoSingular {
            get {
                return ResourceManager.GetString("Common.Times.DayAgoSingular", resourceCulture);
            }
        }
        
        public static string Common_Times_DaysAgoPluralFmt {
            get {
                return ResourceManager.GetString("Common.Times.DaysAgoPluralFmt", resourceCulture);
            }
        }
        
        public static string Common_Times_DaysFmt {
            get {
                return ResourceManager.GetString("Common.Times.DaysFmt", resourceCulture);
            }
        }
        
        public static string Common_Times_HourAgoSingular {
            get {
                return ResourceManager.GetString("Common.Times.HourAgoSingular", resourceCulture);
            }
        }
        
        public static string Common_Times_Hours {
            get {
                return ResourceManager.GetString("Common.Times.Hours", resourceCulture);
            }
        }
        
        public static string Common_Times_HoursAgoPluralFmt {
            get {
                return ResourceManager.GetString("Common.Times.HoursAgoPluralFmt", resourceCulture);
            }
        }
        
        public static string Common_Times_JustNow {
            get {
                return ResourceManager.GetString("Common.Times.JustNow", resourceCulture);
            }
        }
        
        public static string Common_Times_Last24Hours {
            get {
                return ResourceManager.GetString("Common.Times.Last24Hours", resourceCulture);
            }
        }
        
        public static string Common_Times_Last30Days {
            get {
                return ResourceManager.GetString("Common.Times.Last30Days", resourceCulture);
            }
        }
        
        public static string Common_Times_Last7Days {
            get {
                return ResourceManager.GetString("Common.Times.Last7Days", resourceCulture);
            }
        }
        
        public static string Common_Times_LessThanAMinute {
            get {
                return ResourceManager.GetString("Common.Times.LessThanAMinute", resourceCulture);
            }
        }
        
        public static string Common_Times_Mins {
            get {
                return ResourceManager.GetString("Common.Times.Mins", resourceCulture);
            }
        }
        
        public static string Common_Times_MinuteAgoSingular {
            get {
                return ResourceManager.GetString("Common.Times.MinuteAgoSingular", resourceCulture);
            }
        }
        
        public static string Common_Times_Minutes {
            get {
                return ResourceManager.GetString("Common.Times.Minutes", resourceCulture);
            }
        }
        
        public static string Common_Times_MinutesAgoPluralFmt {
            get {
                return ResourceManager.GetString("Common.Times.MinutesAgoPluralFmt", resourceCulture);
            }
        }
        
        public static string Common_Times_MonthAgoSingular {
            get {
                return ResourceManager.GetString("Common.Times.MonthAgoSingular", resourceCulture);
            }
        }
        
        public static string Common_Times_MonthsAgoPluralFmt {
            get {
                return ResourceManager.GetString("Common.Times.MonthsAgoPluralFmt", resourceCulture);
            }
        }
        
        public static string Common_Times_WeekAgoSingular {
            get {
                return ResourceManager.GetString("Common.Times.WeekAgoSingular", resourceCulture);
            }
        }
        
        public static string Common_Times_WeeksAgoPluralFmt {
            get {
                return ResourceManager.GetString("Common.Times.WeeksAgoPluralFmt", resourceCulture);
            }
        }
        
        public static string Common_Times_Year {
            get {
                return ResourceManager.GetString("Common.Times.Year", resourceCulture);
            }
        }
        
        public static string Common_Times_YearAgoSingular {
            get {
                return ResourceManager.GetString("Common.Times.YearAgoSingular", resourceCulture);
            }
        }
        
        public static string Common_Times_YearsAgoPluralFmt {
            get {
                return ResourceManager.GetString("Common.Times.YearsAgoPluralFmt", resourceCulture);
            }
        }
        
        public static string Common_Times_Yesterday {
            get {
                return ResourceManager.GetString("Common.Times.Yesterday", resourceCulture);
            }
        }
        
        public static string Common_Validation_LengthContainFmt {
            get {
                return ResourceManager.GetString("Common.Validation.LengthContainFmt", resourceCulture);
            }
        }
        
        public static string Common_Validation_LengthExactFmt {
            get {
                return ResourceManager.GetString("Common.Validation.LengthExactFmt", resourceCulture);
            }
        }
        
        public static string Common_Validation_LengthMaxFmt {
            get {
                return ResourceManager.GetString("Common.Validation.LengthMaxFmt", resourceCulture);
            }
        }
        
        public static string Common_Validation_LengthMinFmt {
            get {
                return ResourceManager.GetString("Common.Validation.LengthMinFmt", resourceCulture);
            }
        }
        
        public static string Common_Validation_OnlyNumbers {
            get {
                return ResourceManager.GetString("Common.Validation.OnlyNumbers", resourceCulture);
            }
        }
        
        public static string Common_Validation_Required {
            get {
                return ResourceManager.GetString("Common.Validation.Required", resourceCulture);
            }
        }
        
        public static string Common_Validation_RequiredFmt {
            get {
                return ResourceManager.GetString("Common.Validation.RequiredFmt", resourceCulture);
            }
        }
        
        public static string Common_Validation_ValidCard {
            get {
                return ResourceManager.GetString("Common.Validation.ValidCard", resourceCulture);
            }
        }
        
        public static string Common_Validation_ValidCvv {
            get {
                return ResourceManager.GetString("Common.Validation.ValidCvv", resourceCulture);
            }
        }
        
        public static string Common_Validation_ValidEmail {
            get {
                return ResourceManager.GetString("Common.Validation.ValidEmail", resourceCulture);
            }
        }
        
        public static string Common_Validation_ValidPin {
            get {
                return ResourceManager.GetString("Common.Validation.ValidPin", resourceCulture);
            }
        }
        
        public static string Common_Validation_ValidPostalCode {
            get {
                return ResourceManager.GetString("Common.Validation.ValidPostalCode", resourceCulture);
            }
        }
        
        public static string Common_Validation_ValidUrl {
            get {
                return ResourceManager.GetString("Common.Validation.ValidUrl", resourceCulture);
            }
        }
        
        public static string Common_Validation_ValidUrlHttp {
            get {
                return ResourceManager.GetString("Common.Validation.ValidUrlHttp", resourceCulture);
            }
        }
        
        public static string Common_Validation_ValidUrlPlease {
            get {
                return ResourceManager.GetString("Common.Validation.ValidUrlPlease", resourceCulture);
            }
        }
        
        public static string DeveloperPages_AccountSettings_ProfileImages {
            get {
                return ResourceManager.GetString("DeveloperPages.AccountSettings.ProfileImages", resourceCulture);
            }
        }
        
        public static string DeveloperPages_Developer_Accepted {
            get {
                return ResourceManager.GetString("DeveloperPages.Developer.Accepted", resourceCulture);
            }
        }
        
        public static string DeveloperPages_Developer_Actions {
            get {
                return ResourceManager.GetString("DeveloperPages.Developer.Actions", resourceCulture);
            }
        }
        
        public static string DeveloperPages_Developer_AddAchievement {
            get {
                return ResourceManager.GetString("DeveloperPages.Developer.AddAchievement", resourceCulture);
            }
        }
        
        public static string DeveloperPages_Developer_AddBuild {
            get {
                return ResourceManager.GetString("DeveloperPages.Developer.AddBuild", resourceCulture);
            }
        }
        
        public static string DeveloperPages_Developer_AddCategory {
            get {
                return ResourceManager.GetString("DeveloperPages.Developer.AddCategory", resourceCulture);
            }
        }
        
        public static string DeveloperPages_Developer_AddCurrency {
            get {
                return ResourceManager.GetString("DeveloperPages.Developer.AddCurrency", resourceCulture);
            }
        }
        
        public static string DeveloperPages_Developer_AddDlc {
            get {
                return ResourceManager.GetString("DeveloperPages.Developer.AddDlc", resourceCulture);
            }
        }
        
        public static string DeveloperPages_Developer_AddDlcBuild {
            get {
                return ResourceManager.GetString("DeveloperPages.Developer.AddDlcBuild", resourceCulture);
            }
        }
        
        public static string DeveloperPages_Developer_AddDlcMedia {
            get {
                return ResourceManager.GetString("DeveloperPages.Developer.AddDlcMedia", resourceCulture);
            }
        }
        
        public static string DeveloperPages_Developer_AddEvent {
            get {
                return ResourceManager.GetString("DeveloperPages.Developer.AddEvent", resourceCulture);
            }
        }
        
        public static string DeveloperPages_Developer_AddItem {
            get {
                return ResourceManager.GetString("DeveloperPages.Developer.AddItem", resourceCulture);
            }
        }
        
        public static string DeveloperPages_Developer_AddMedia {
            get {
                return ResourceManager.GetString("DeveloperPages.Developer.AddMedia", resourceCulture);
            }
        }
        
        public static string DeveloperPages_Developer_AddOption {
            get {
                return ResourceManager.GetString("DeveloperPages.Developer.AddOption", resourceCulture);
            }
        }
        
        public static string DeveloperPages_Developer_AddScheduledRelease {
            get {
                return ResourceManager.GetString("DeveloperPages.Developer.AddScheduledRelease", resourceCulture);
            }
        }
        
        public static string DeveloperPages_Developer_AddSubscription {
            get {
                return ResourceManager.GetString("DeveloperPages.Developer.AddSubscription", resourceCulture);
            }
        }
        
        public static string DeveloperPages_Developer_AddTechReq {
            get {
                return ResourceManager.GetString("DeveloperPages.Developer.AddTechReq", resourceCulture);
            }
        }
        
        public static string DeveloperPages_Developer_Build {
            get {
                return ResourceManager.GetString("DeveloperPages.Developer.Build", resourceCulture);
            }
        }
        
        public static string DeveloperPages_Developer_Category {
            get {
                return ResourceManager.GetString("DeveloperPages.Developer.Category", resourceCulture);
            }
        }
        
        public static string DeveloperPages_Developer_Closed {
            get {
                return ResourceManager.GetString("DeveloperPages.Developer.Closed", resourceCulture);
            }
        }
        
        public static string DeveloperPages_Developer_CreateToEdit {
            get {
                return ResourceManager.GetString("DeveloperPages.Developer.CreateToEdit", resourceCulture);
            }
        }
        
        public static string DeveloperPages_Developer_CreateToGetStarted {
            get {
                return ResourceManager.GetString("DeveloperPages.Developer.CreateToGetStarted", resourceCulture);
            }
        }
        
        public static string DeveloperPages_Developer_Declined {
            get {
                return ResourceManager.GetString("DeveloperPages.Developer.Declined", resourceCulture);
            }
        }
        
        public static string DeveloperPages_Developer_DeveloperHq {
            get {
                return ResourceManager.GetString("DeveloperPages.Developer.DeveloperHq", resourceCulture);
            }
        }
        
        public static string DeveloperPages_Developer_EditAchievements {
            get {
                return ResourceManager.GetString("DeveloperPages.Developer.EditAchievements", resourceCulture);
            }
        }
        
        public static string DeveloperPages_Developer_EditBuilds {
            get {
                return ResourceManager.GetString("DeveloperPages.Developer.EditBuilds", resourceCulture);
            }
        }
        
        public static string DeveloperPages_Developer_EditCurrencies {
            get {
                return ResourceManager.GetString("DeveloperPages.Developer.EditCurrencies", resourceCulture);
            }
        }
        
        public static string DeveloperPages_Developer_EditDlcBuilds {
            get {
                return ResourceManager.GetString("DeveloperPages.Developer.EditDlcBuilds", resourceCulture);
            }
        }
        
        public static string DeveloperPages_Developer_EditDlcMedia {
            get {
                return ResourceManager.GetString("DeveloperPages.Developer.EditDlcMedia", resourceCulture);
            }
        }
        
        public static string DeveloperPages_Developer_EditDlcs {
            get {
                return ResourceManager.GetString("DeveloperPages.Developer.EditDlcs", resourceCulture);
            }
        }
        
        public static string DeveloperPages_Developer_EditEvents {
            get {
                return ResourceManager.GetString("DeveloperPages.Developer.EditEvents", resourceCulture);
            }
        }
        
        public static string DeveloperPages_Developer_EditItemCategories {
            get {
                return ResourceManager.GetString("DeveloperPages.Developer.EditItemCategories", resourceCulture);
            }
        }
        
        public static string DeveloperPages_Developer_EditItems {
            get {
                return ResourceManager.GetString("DeveloperPages.Developer.EditItems", resourceCulture);
            }
        }
        
        public static string DeveloperPages_Developer_EditMedia {
            get {
                return ResourceManager.GetString("DeveloperPages.Developer.EditMedia", resourceCulture);
            }
        }
        
        public static string DeveloperPages_Developer_EditScheduledReleases {
            get {
                return ResourceManager.GetString("DeveloperPages.Developer.EditScheduledReleases", resourceCulture);
            }
        }
        
        public static string DeveloperPages_Developer_EditSubscriptions {
            get {
                return ResourceManager.GetString("DeveloperPages.Developer.EditSubscriptions", resourceCulture);
            }
        }
        
        public static string DeveloperPages_Developer_EditTechReqs {
            get {
                return ResourceManager.GetString("DeveloperPages.Developer.EditTechReqs", resourceCulture);
            }
        }
        
        public static string DeveloperPages_Developer_EditTerminalItems {
            get {
                return ResourceManager.GetString("DeveloperPages.Developer.EditTerminalItems", resourceCulture);
            }
        }
        
        public static string DeveloperPages_Developer_End {
            get {
                return ResourceManager.GetString("DeveloperPages.Developer.End", resourceCulture);
            }
        }
        
        public static string DeveloperPages_Developer_Id {
            get {
                return ResourceManager.GetString("DeveloperPages.Developer.Id", resourceCulture);
            }
        }
        
        public static string DeveloperPages_Developer_Item {
            get {
                return ResourceManager.GetString("DeveloperPages.Developer.Item", resourceCulture);
            }
        }
        
        public static string DeveloperPages_Developer_NoBuilds {
            get {
                return ResourceManager.GetString("DeveloperPages.Developer.NoBuilds", resourceCulture);
            }
        }
        
        public static string DeveloperPages_Developer_NoDlc {
            get {
                return ResourceManager.GetString("DeveloperPages.Developer.NoDlc", resourceCulture);
            }
        }
        
        public static string DeveloperPages_Developer_NoMedia {
            get {
                return ResourceManager.GetString("DeveloperPages.Developer.NoMedia", resourceCulture);
            }
        }
        
        public static string DeveloperPages_Developer_Open {
            get {
                return ResourceManager.GetString("DeveloperPages.Developer.Open", resourceCulture);
            }
        }
        
        public static string DeveloperPages_Developer_OperatingSystem {
            get {
                return ResourceManager.GetString("DeveloperPages.Developer.OperatingSystem", resourceCulture);
            }
        }
        
        public static string DeveloperPages_Developer_Option {
            get {
                return ResourceManager.GetString("DeveloperPages.Developer.Option", resourceCulture);
            }
        }
        
        public static string DeveloperPages_Developer_PreviewDate {
            get {
                return ResourceManager.GetString("DeveloperPages.Developer.PreviewDate", resourceCulture);
            }
        }
        
        public static string DeveloperPages_Developer_RefundDetails {
            get {
                return ResourceManager.GetString("DeveloperPages.Developer.RefundDetails", resourceCulture);
            }
        }
        
        public static string DeveloperPages_Developer_Refunded {
            get {
                return ResourceManager.GetString("DeveloperPages.Developer.Refunded", resourceCulture);
            }
        }
        
        public static string DeveloperPages_Developer_RespondedAt {
            get {
                return ResourceManager.GetString("DeveloperPages.Developer.RespondedAt", resourceCulture);
            }
        }
        
        public static string DeveloperPages_Developer_Responder {
            get {
                return ResourceManager.GetString("DeveloperPages.Developer.Responder", resourceCulture);
            }
        }
        
        public static string DeveloperPages_Developer_Secret {
            get {
                return ResourceManager.GetString("DeveloperPages.Developer.Secret", resourceCulture);
            }
        }
        
        public static string DeveloperPages_Developer_Start {
            get {
                return ResourceManager.GetString("DeveloperPages.Developer.Start", resourceCulture);
            }
        }
        
        public static string DeveloperPages_Developer_TimeOwned {
            get {
                return ResourceManager.GetString("DeveloperPages.Developer.TimeOwned", resourceCulture);
            }
        }
        
        public static string DeveloperPages_DevelopmentScheduledRelease_GameAchievements {
            get {
                return ResourceManager.GetString("DeveloperPages.DevelopmentScheduledRelease.GameAchievements", resourceCulture);
            }
        }
        
        public static string DeveloperPages_DevelopmentScheduledRelease_GameBuilds {
            get {
                return ResourceManager.GetString("DeveloperPages.DevelopmentScheduledRelease.GameBuilds", resourceCulture);
            }
        }
        
        public static string DeveloperPages_DevelopmentScheduledRelease_GameCurrencies {
            get {
                return ResourceManager.GetString("DeveloperPages.DevelopmentScheduledRelease.GameCurrencies", resourceCulture);
            }
        }
        
        public static string DeveloperPages_DevelopmentScheduledRelease_GameDlcBuilds {
            get {
                return ResourceManager.GetString("DeveloperPages.DevelopmentScheduledRelease.GameDlcBuilds", resourceCulture);
            }
        }
        
        public static string DeveloperPages_DevelopmentScheduledRelease_GameDlcId {
            get {
                return ResourceManager.GetString("DeveloperPages.DevelopmentScheduledRelease.GameDlcId", resourceCulture);
            }
        }
        
        public static string DeveloperPages_DevelopmentScheduledRelease_GameDlcs {
            get {
                return ResourceManager.GetString("DeveloperPages.DevelopmentScheduledRelease.GameDlcs", resourceCulture);
            }
        }
        
        public static string DeveloperPages_DevelopmentScheduledRelease_GameEvents {
            get {
                return ResourceManager.GetString("DeveloperPages.DevelopmentScheduledRelease.GameEvents", resourceCulture);
            }
        }
        
        public static string DeveloperPages_DevelopmentScheduledRelease_GameId {
            get {
                return ResourceManager.GetString("DeveloperPages.DevelopmentScheduledRelease.GameId", resourceCulture);
            }
        }
        
        public static string DeveloperPages_DevelopmentScheduledRelease_GameItemCategories {
            get {
                return ResourceManager.GetString("DeveloperPages.DevelopmentScheduledRelease.GameItemCategories", resourceCulture);
            }
        }
        
        public static string DeveloperPages_DevelopmentScheduledRelease_GameSubscriptions {
            get {
                return ResourceManager.GetString("DeveloperPages.DevelopmentScheduledRelease.GameSubscriptions", resourceCulture);
            }
        }
        
        public static string DeveloperPages_DevelopmentScheduledRelease_GameTechRequirements {
            get {
                return ResourceManager.GetString("DeveloperPages.DevelopmentScheduledRelease.GameTechRequirements", resourceCulture);
            }
        }
        
        public static string DeveloperPages_DevelopmentScheduledRelease_Id {
            get {
                return ResourceManager.GetString("DeveloperPages.DevelopmentScheduledRelease.Id", resourceCulture);
            }
        }
        
        public static string DeveloperPages_DevelopmentScheduledRelease_PreviewDevRelease {
            get {
                return ResourceManager.GetString("DeveloperPages.DevelopmentScheduledRelease.PreviewDevRelease", resourceCulture);
            }
        }
        
        public static string DeveloperPages_Downloads_Active {
            get {
                return ResourceManager.GetString("DeveloperPages.Downloads.Active", resourceCulture);
            }
        }
        
        public static string DeveloperPages_Downloads_UploadQueue {
            get {
                return ResourceManager.GetString("DeveloperPages.Downloads.UploadQueue", resourceCulture);
            }
        }
        
        public static string DeveloperPages_Downloads_Uploads {
            get {
                return ResourceManager.GetString("DeveloperPages.Downloads.Uploads", resourceCulture);
            }
        }
        
        public static string DeveloperPages_EditDevelopmentScheduledRelease_EditDevelopmentRelease {
            get {
                return ResourceManager.GetString("DeveloperPages.EditDevelopmentScheduledRelease.EditDevelopmentRelease", resourceCulture);
            }
        }
        
        public static string DeveloperPages_EditDevelopmentScheduledRelease_PreviewDate {
            get {
                return ResourceManager.GetString("DeveloperPages.EditDevelopmentScheduledRelease.PreviewDate", resourceCulture);
            }
        }
        
        public static string DeveloperPages_EditGame_BackgroundImage {
            get {
                return ResourceManager.GetString("DeveloperPages.EditGame.BackgroundImage", resourceCulture);
            }
        }
        
        public static string DeveloperPages_EditGame_BackgroundTitleCardImage {
            get {
                return ResourceManager.GetString("DeveloperPages.EditGame.BackgroundTitleCardImage", resourceCulture);
            }
        }
        
        public static string DeveloperPages_EditGame_ConfirmDelete {
            get {
                return ResourceManager.GetString("DeveloperPages.EditGame.ConfirmDelete", resourceCulture);
            }
        }
        
        public static string DeveloperPages_EditGame_ConfirmDeleteEnterName {
            get {
                return ResourceManager.GetString("DeveloperPages.EditGame.ConfirmDeleteEnterName", resourceCulture);
            }
        }
        
        public static string DeveloperPages_EditGame_CoverImage {
            get {
                return ResourceManager.GetString("DeveloperPages.EditGame.CoverImage", resourceCulture);
            }
        }
        
        public static string DeveloperPages_EditGame_Current {
            get {
                return ResourceManager.GetString("DeveloperPages.EditGame.Current", resourceCulture);
            }
        }
        
        public static string DeveloperPages_EditGame_DeleteGame {
            get {
                return ResourceManager.GetString("DeveloperPages.EditGame.DeleteGame", resourceCulture);
            }
        }
        
        public static string DeveloperPages_EditGame_DoubleSizeCover {
            get {
                return ResourceManager.GetString("DeveloperPages.EditGame.DoubleSizeCover", resourceCulture);
            }
        }
        
        public static string DeveloperPages_EditGame_EditGame {
            get {
                return ResourceManager.GetString("DeveloperPages.EditGame.EditGame", resourceCulture);
            }
        }
        
        public static string DeveloperPages_EditGame_GameName {
            get {
                return ResourceManager.GetString("DeveloperPages.EditGame.GameName", resourceCulture);
            }
        }
        
        public static string DeveloperPages_EditGame_Genres {
            get {
                return ResourceManager.GetString("DeveloperPages.EditGame.Genres", resourceCulture);
            }
        }
        
        public static string DeveloperPages_EditGame_NoGenres {
            get {
                return ResourceManager.GetString("DeveloperPages.EditGame.NoGenres", resourceCulture);
            }
        }
        
        public static string DeveloperPages_EditGame_NoPlayerModes {
            get {
                return ResourceManager.GetString("DeveloperPages.EditGame.NoPlayerModes", resourceCulture);
            }
        }
        
        public static string DeveloperPages_EditGame_PickBackground {
            get {
                return ResourceManager.GetString("DeveloperPages.EditGame.PickBackground", resourceCulture);
            }
        }
        
        public static string DeveloperPages_EditGame_PickBackgroundTitleCard {
            get {
                return ResourceManager.GetString("DeveloperPages.EditGame.PickBackgroundTitleCard", resourceCulture);
            }
        }
        
        public static string DeveloperPages_EditGame_PickCover {
            get {
                return ResourceManager.GetString("DeveloperPages.EditGame.PickCover", resourceCulture);
            }
        }
        
        public static string DeveloperPages_EditGame_PickTitleCard {
            get {
                return ResourceManager.GetString("DeveloperPages.EditGame.PickTitleCard", resourceCulture);
            }
        }
        
        public static string DeveloperPages_EditGame_PlayerModes {
            get {
                return ResourceManager.GetString("DeveloperPages.EditGame.PlayerModes", resourceCulture);
            }
        }
        
        public static string DeveloperPages_EditGame_TripleSizeCover {
            get {
                return ResourceManager.GetString("DeveloperPages.EditGame.TripleSizeCover", resourceCulture);
            }
        }
        
        public static string DeveloperPages_EditGameAchievement_EditAchievement {
            get {
                return ResourceManager.GetString("DeveloperPages.EditGameAchievement.EditAchievement", resourceCulture);
            }
        }
        
        public static string DeveloperPages_EditGameAchievement_MissingIcon {
            get {
                return ResourceManager.GetString("DeveloperPages.EditGameAchievement.MissingIcon", resourceCulture);
            }
        }
        
        public static string DeveloperPages_EditGameAchievement_Secret {
            get {
                return ResourceManager.GetString("DeveloperPages.EditGameAchievement.Secret", resourceCulture);
            }
        }
        
        public static string DeveloperPages_EditGameAchievement_ServerOnly {
            get {
                return ResourceManager.GetString("DeveloperPages.EditGameAchievement.ServerOnly", resourceCulture);
            }
        }
        
        public static string DeveloperPages_EditGameBuild_EditGameBuild {
            get {
                return ResourceManager.GetString("DeveloperPages.EditGameBuild.EditGameBuild", resourceCulture);
            }
        }
        
        public static string DeveloperPages_EditGameBuild_Environment {
            get {
                return ResourceManager.GetString("DeveloperPages.EditGameBuild.Environment", resourceCulture);
            }
        }
        
        public static string DeveloperPages_EditGameBuild_Executable {
            get {
                return ResourceManager.GetString("DeveloperPages.EditGameBuild.Executable", resourceCulture);
            }
        }
        
        public static string DeveloperPages_EditGameCurrency_EditCurrency {
            get {
                return ResourceManager.GetString("DeveloperPages.EditGameCurrency.EditCurrency", resourceCulture);
            }
        }
        
        public static string DeveloperPages_EditGameCurrencyOption_EditCurrencyOption {
            get {
                return ResourceManager.GetString("DeveloperPages.EditGameCurrencyOption.EditCurrencyOption", resourceCulture);
            }
        }
        
        public static string DeveloperPages_EditGameDlc_Background {
            get {
                return ResourceManager.GetString("DeveloperPages.EditGameDlc.Background", resourceCulture);
            }
        }
        
        public static string DeveloperPages_EditGameDlc_ConfirmDelete {
            get {
                return ResourceManager.GetString("DeveloperPages.EditGameDlc.ConfirmDelete", resourceCulture);
            }
        }
        
        public static string DeveloperPages_EditGameDlc_EditDlc {
            get {
                return ResourceManager.GetString("DeveloperPages.EditGameDlc.EditDlc", resourceCulture);
            }
        }
        
        public static string DeveloperPages_EditGameDlcBuild_EditGameDlcBuild {
            get {
                return ResourceManager.GetString("DeveloperPages.EditGameDlcBuild.EditGameDlcBuild", resourceCulture);
            }
        }
        
        public static string DeveloperPages_EditGameDlcMedium_EditGameDlcMedia {
            get {
                return ResourceManager.GetString("DeveloperPages.EditGameDlcMedium.EditGameDlcMedia", resourceCulture);
            }
        }
        
        public static string DeveloperPages_EditGameEvent_BeginsAt {
            get {
                return ResourceManager.GetString("DeveloperPages.EditGameEvent.BeginsAt", resourceCulture);
            }
        }
        
        public static string DeveloperPages_EditGameEvent_EditGameEvent {
            get {
                return ResourceManager.GetString("DeveloperPages.EditGameEvent.EditGameEvent", resourceCulture);
            }
        }
        
        public static string DeveloperPages_EditGameEvent_EndsAt {
            get {
                return ResourceManager.GetString("DeveloperPages.EditGameEvent.EndsAt", resourceCulture);
            }
        }
        
        public static string DeveloperPages_EditGameItem_EditItem {
            get {
                return ResourceManager.GetString("DeveloperPages.EditGameItem.EditItem", resourceCulture);
            }
        }
        
        public static string DeveloperPages_EditGameItemCategory_EditItemCategory {
            get {
                return ResourceManager.GetString("DeveloperPages.EditGameItemCategory.EditItemCategory", resourceCulture);
            }
        }
        
        public static string DeveloperPages_EditGameMedium_EditGameMedia {
            get {
                return ResourceManager.GetString("DeveloperPages.EditGameMedium.EditGameMedia", resourceCulture);
            }
        }
        
        public static string DeveloperPages_EditGameSubscription_EditGameSubscription {
            get {
                return ResourceManager.GetString("DeveloperPages.EditGameSubscription.EditGameSubscription", resourceCulture);
            }
        }
        
        public static string DeveloperPages_EditGameSubscriptionOption_Duration {
            get {
                return ResourceManager.GetString("DeveloperPages.EditGameSubscriptionOption.Duration", resourceCulture);
            }
        }
        
        public static string DeveloperPages_EditGameSubscriptionOption_EditGameSubscriptionOption {
            get {
                return ResourceManager.GetString("DeveloperPages.EditGameSubscriptionOption.EditGameSubscriptionOption", resourceCulture);
            }
        }
        
        public static string DeveloperPages_EditGameTechRequirements_EditGameTechRequirements {
            get {
                return ResourceManager.GetString("DeveloperPages.EditGameTechRequirements.EditGameTechRequirements", resourceCulture);
            }
        }
        
        public static string DeveloperPages_EditGameTechRequirements_OperatingSystem {
            get {
                return ResourceManager.GetString("DeveloperPages.EditGameTechRequirements.OperatingSystem", resourceCulture);
            }
        }
        
        public static string DeveloperPages_EditTerminalItem_EditTerminalItem {
            get {
                return ResourceManager.GetString("DeveloperPages.EditTerminalItem.EditTerminalItem", resourceCulture);
            }
        }
        
        public static string DeveloperPages_EditTerminalItemCategory_EditTerminalItemCategory {
            get {
                return ResourceManager.GetString("DeveloperPages.EditTerminalItemCategory.EditTerminalItemCategory", resourceCulture);
            }
        }
        
        public static string DeveloperPages_NewDevelopmentScheduledRelease_NewScheduledRelease {
            get {
                return ResourceManager.GetString("DeveloperPages.NewDevelopmentScheduledRelease.NewScheduledRelease", resourceCulture);
            }
        }
    }
}
