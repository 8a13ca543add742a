namespace Zendavia.Resources.Strings {
    public partial class Strings {

        public static string DeveloperPages_NewDevelopmentScheduledRelease_PreviewDate {
            get {
                return Strings.ResourceManager.GetString("DeveloperPages.NewDevelopmentScheduledRelease.PreviewDate", Strings.resourceCulture);
            }
        }
        
        public static string DeveloperPages_NewGameAchievement_MissingIcon {
            get {
                return Strings.ResourceManager.GetString("DeveloperPages.NewGameAchievement.MissingIcon", Strings.resourceCulture);
            }
        }
        
        public static string DeveloperPages_NewGameAchievement_NewAchievement {
            get {
                return Strings.ResourceManager.GetString("DeveloperPages.NewGameAchievement.NewAchievement", Strings.resourceCulture);
            }
        }
        
        public static string DeveloperPages_NewGameAchievement_Secret {
            get {
                return Strings.ResourceManager.GetString("DeveloperPages.NewGameAchievement.Secret", Strings.resourceCulture);
            }
        }
        
        public static string DeveloperPages_NewGameAchievement_ServerOnly {
            get {
                return Strings.ResourceManager.GetString("DeveloperPages.NewGameAchievement.ServerOnly", Strings.resourceCulture);
            }
        }
        
        public static string DeveloperPages_NewGameBuild_BuildFile {
            get {
                return Strings.ResourceManager.GetString("DeveloperPages.NewGameBuild.BuildFile", Strings.resourceCulture);
            }
        }
        
        public static string DeveloperPages_NewGameBuild_ChooseFile {
            get {
                return Strings.ResourceManager.GetString("DeveloperPages.NewGameBuild.ChooseFile", Strings.resourceCulture);
            }
        }
        
        public static string DeveloperPages_NewGameBuild_Environment {
            get {
                return Strings.ResourceManager.GetString("DeveloperPages.NewGameBuild.Environment", Strings.resourceCulture);
            }
        }
        
        public static string DeveloperPages_NewGameBuild_Executable {
            get {
                return Strings.ResourceManager.GetString("DeveloperPages.NewGameBuild.Executable", Strings.resourceCulture);
            }
        }
        
        public static string DeveloperPages_NewGameBuild_NewGameBuild {
            get {
                return Strings.ResourceManager.GetString("DeveloperPages.NewGameBuild.NewGameBuild", Strings.resourceCulture);
            }
        }
        
        public static string DeveloperPages_NewGameBuild_PickGameZip {
            get {
                return Strings.ResourceManager.GetString("DeveloperPages.NewGameBuild.PickGameZip", Strings.resourceCulture);
            }
        }
        
        public static string DeveloperPages_NewGameCurrency_NewCurrency {
            get {
                return Strings.ResourceManager.GetString("DeveloperPages.NewGameCurrency.NewCurrency", Strings.resourceCulture);
            }
        }
        
        public static string DeveloperPages_NewGameCurrencyOption_NewCurrencyOption {
            get {
                return Strings.ResourceManager.GetString("DeveloperPages.NewGameCurrencyOption.NewCurrencyOption", Strings.resourceCulture);
            }
        }
        
        public static string DeveloperPages_NewGameDlc_Background {
            get {
                return Strings.ResourceManager.GetString("DeveloperPages.NewGameDlc.Background", Strings.resourceCulture);
            }
        }
        
        public static string DeveloperPages_NewGameDlc_ConfirmDelete {
            get {
                return Strings.ResourceManager.GetString("DeveloperPages.NewGameDlc.ConfirmDelete", Strings.resourceCulture);
            }
        }
        
        public static string DeveloperPages_NewGameDlc_NewDlc {
            get {
                return Strings.ResourceManager.GetString("DeveloperPages.NewGameDlc.NewDlc", Strings.resourceCulture);
            }
        }
        
        public static string DeveloperPages_NewGameDlcBuild_BuildFile {
            get {
                return Strings.ResourceManager.GetString("DeveloperPages.NewGameDlcBuild.BuildFile", Strings.resourceCulture);
            }
        }
        
        public static string DeveloperPages_NewGameDlcBuild_ChooseFile {
            get {
                return Strings.ResourceManager.GetString("DeveloperPages.NewGameDlcBuild.ChooseFile", Strings.resourceCulture);
            }
        }
        
        public static string DeveloperPages_NewGameDlcBuild_NewGameDlcBuild {
            get {
                return Strings.ResourceManager.GetString("DeveloperPages.NewGameDlcBuild.NewGameDlcBuild", Strings.resourceCulture);
            }
        }
        
        public static string DeveloperPages_NewGameDlcBuild_PickGameDlcZip {
            get {
                return Strings.ResourceManager.GetString("DeveloperPages.NewGameDlcBuild.PickGameDlcZip", Strings.resourceCulture);
            }
        }
        
        public static string DeveloperPages_NewGameDlcMedium_NewGameDlcMedia {
            get {
                return Strings.ResourceManager.GetString("DeveloperPages.NewGameDlcMedium.NewGameDlcMedia", Strings.resourceCulture);
            }
        }
        
        public static string DeveloperPages_NewGameDlcMedium_PickVideo {
            get {
                return Strings.ResourceManager.GetString("DeveloperPages.NewGameDlcMedium.PickVideo", Strings.resourceCulture);
            }
        }
        
        public static string DeveloperPages_NewGameDlcMedium_Screenshot {
            get {
                return Strings.ResourceManager.GetString("DeveloperPages.NewGameDlcMedium.Screenshot", Strings.resourceCulture);
            }
        }
        
        public static string DeveloperPages_NewGameDlcMedium_TypeOfMedia {
            get {
                return Strings.ResourceManager.GetString("DeveloperPages.NewGameDlcMedium.TypeOfMedia", Strings.resourceCulture);
            }
        }
        
        public static string DeveloperPages_NewGameDlcMedium_Video {
            get {
                return Strings.ResourceManager.GetString("DeveloperPages.NewGameDlcMedium.Video", Strings.resourceCulture);
            }
        }
        
        public static string DeveloperPages_NewGameEvent_BeginsAt {
            get {
                return Strings.ResourceManager.GetString("DeveloperPages.NewGameEvent.BeginsAt", Strings.resourceCulture);
            }
        }
        
        public static string DeveloperPages_NewGameEvent_EndsAt {
            get {
                return Strings.ResourceManager.GetString("DeveloperPages.NewGameEvent.EndsAt", Strings.resourceCulture);
            }
        }
        
        public static string DeveloperPages_NewGameEvent_NewGameEvent {
            get {
                return Strings.ResourceManager.GetString("DeveloperPages.NewGameEvent.NewGameEvent", Strings.resourceCulture);
            }
        }
        
        public static string DeveloperPages_NewGameItem_NewItem {
            get {
                return Strings.ResourceManager.GetString("DeveloperPages.NewGameItem.NewItem", Strings.resourceCulture);
            }
        }
        
        public static string DeveloperPages_NewGameItemCategory_NewItemCategory {
            get {
                return Strings.ResourceManager.GetString("DeveloperPages.NewGameItemCategory.NewItemCategory", Strings.resourceCulture);
            }
        }
        
        public static string DeveloperPages_NewGameMedium_NewGameMedia {
            get {
                return Strings.ResourceManager.GetString("DeveloperPages.NewGameMedium.NewGameMedia", Strings.resourceCulture);
            }
        }
        
        public static string DeveloperPages_NewGameMedium_PickVideo {
            get {
                return Strings.ResourceManager.GetString("DeveloperPages.NewGameMedium.PickVideo", Strings.resourceCulture);
            }
        }
        
        public static string DeveloperPages_NewGameMedium_Screenshot {
            get {
                return Strings.ResourceManager.GetString("DeveloperPages.NewGameMedium.Screenshot", Strings.resourceCulture);
            }
        }
        
        public static string DeveloperPages_NewGameMedium_TypeOfMedia {
            get {
                return Strings.ResourceManager.GetString("DeveloperPages.NewGameMedium.TypeOfMedia", Strings.resourceCulture);
            }
        }
        
        public static string DeveloperPages_NewGameMedium_Video {
            get {
                return Strings.ResourceManager.GetString("DeveloperPages.NewGameMedium.Video", Strings.resourceCulture);
            }
        }
        
        public static string DeveloperPages_NewGameSubscription_NewGameSubscription {
            get {
                return Strings.ResourceManager.GetString("DeveloperPages.NewGameSubscription.NewGameSubscription", Strings.resourceCulture);
            }
        }
        
        public static string DeveloperPages_NewGameSubscriptionOption_Duration {
            get {
                return Strings.ResourceManager.GetString("DeveloperPages.NewGameSubscriptionOption.Duration", Strings.resourceCulture);
            }
        }
        
        public static string DeveloperPages_NewGameSubscriptionOption_NewGameSubscriptionOption {
            get {
                return Strings.ResourceManager.GetString("DeveloperPages.NewGameSubscriptionOption.NewGameSubscriptionOption", Strings.resourceCulture);
            }
        }
        
        public static string DeveloperPages_NewGameTechRequirements_NewGameTechRequirements {
            get {
                return Strings.ResourceManager.GetString("DeveloperPages.NewGameTechRequirements.NewGameTechRequirements", Strings.resourceCulture);
            }
        }
        
        public static string DeveloperPages_NewGameTechRequirements_OperatingSystem {
            get {
                return Strings.ResourceManager.GetString("DeveloperPages.NewGameTechRequirements.OperatingSystem", Strings.resourceCulture);
            }
        }
        
        public static string DeveloperPages_NewTerminalItem_NewTerminalItem {
            get {
                return Strings.ResourceManager.GetString("DeveloperPages.NewTerminalItem.NewTerminalItem", Strings.resourceCulture);
            }
        }
        
        public static string DeveloperPages_NewTerminalItemCategory_NewTerminalItemCategory {
            get {
                return Strings.ResourceManager.GetString("DeveloperPages.NewTerminalItemCategory.NewTerminalItemCategory", Strings.resourceCulture);
            }
        }
        
        public static string DeveloperPages_ScheduleDiscount_Discount {
            get {
                return Strings.ResourceManager.GetString("DeveloperPages.ScheduleDiscount.Discount", Strings.resourceCulture);
            }
        }
        
        public static string DeveloperPages_ScheduleDiscount_EndDate {
            get {
                return Strings.ResourceManager.GetString("DeveloperPages.ScheduleDiscount.EndDate", Strings.resourceCulture);
            }
        }
        
        public static string DeveloperPages_ScheduleDiscount_Schedule {
            get {
                return Strings.ResourceManager.GetString("DeveloperPages.ScheduleDiscount.Schedule", Strings.resourceCulture);
            }
        }
        
        public static string DeveloperPages_ScheduleDiscount_ScheduleDiscount {
            get {
                return Strings.ResourceManager.GetString("DeveloperPages.ScheduleDiscount.ScheduleDiscount", Strings.resourceCulture);
            }
        }
        
        public static string DeveloperPages_ScheduleDiscount_SchedulePromotion {
            get {
                return Strings.ResourceManager.GetString("DeveloperPages.ScheduleDiscount.SchedulePromotion", Strings.resourceCulture);
            }
        }
        
        public static string DeveloperPages_ScheduleDiscount_StartDate {
            get {
                return Strings.ResourceManager.GetString("DeveloperPages.ScheduleDiscount.StartDate", Strings.resourceCulture);
            }
        }
        
        public static string DeveloperPages_ScheduleDiscount_Title {
            get {
                return Strings.ResourceManager.GetString("DeveloperPages.ScheduleDiscount.Title", Strings.resourceCulture);
            }
        }
        
        public static string DeveloperPages_Settings_Password {
            get {
                return Strings.ResourceManager.GetString("DeveloperPages.Settings.Password", Strings.resourceCulture);
            }
        }
        
        public static string DeveloperPages_Settings_ProfileImage {
            get {
                return Strings.ResourceManager.GetString("DeveloperPages.Settings.ProfileImage", Strings.resourceCulture);
            }
        }
        
        public static string DeveloperPages_Settings_SignOut {
            get {
                return Strings.ResourceManager.GetString("DeveloperPages.Settings.SignOut", Strings.resourceCulture);
            }
        }
        
        public static string DeveloperPages_Terminal_CardholderInfo {
            get {
                return Strings.ResourceManager.GetString("DeveloperPages.Terminal.CardholderInfo", Strings.resourceCulture);
            }
        }
        
        public static string DeveloperPages_Terminal_Cart {
            get {
                return Strings.ResourceManager.GetString("DeveloperPages.Terminal.Cart", Strings.resourceCulture);
            }
        }
        
        public static string DeveloperPages_Terminal_CartEmpty {
            get {
                return Strings.ResourceManager.GetString("DeveloperPages.Terminal.CartEmpty", Strings.resourceCulture);
            }
        }
        
        public static string DeveloperPages_Terminal_Checkout {
            get {
                return Strings.ResourceManager.GetString("DeveloperPages.Terminal.Checkout", Strings.resourceCulture);
            }
        }
        
        public static string DeveloperPages_Terminal_EmailRequired {
            get {
                return Strings.ResourceManager.GetString("DeveloperPages.Terminal.EmailRequired", Strings.resourceCulture);
            }
        }
        
        public static string DeveloperPages_Terminal_FirstNameRequired {
            get {
                return Strings.ResourceManager.GetString("DeveloperPages.Terminal.FirstNameRequired", Strings.resourceCulture);
            }
        }
        
        public static string DeveloperPages_Terminal_Items {
            get {
                return Strings.ResourceManager.GetString("DeveloperPages.Terminal.Items", Strings.resourceCulture);
            }
        }
        
        public static string DeveloperPages_Terminal_LastNameRequired {
            get {
                return Strings.ResourceManager.GetString("DeveloperPages.Terminal.LastNameRequired", Strings.resourceCulture);
            }
        }
        
        public static string DeveloperPages_Terminal_Manual {
            get {
                return Strings.ResourceManager.GetString("DeveloperPages.Terminal.Manual", Strings.resourceCulture);
            }
        }
        
        public static string DeveloperPages_Terminal_Payment {
            get {
                return Strings.ResourceManager.GetString("DeveloperPages.Terminal.Payment", Strings.resourceCulture);
            }
        }
        
        public static string DeveloperPages_Terminal_PaymentSuccess {
            get {
                return Strings.ResourceManager.GetString("DeveloperPages.Terminal.PaymentSuccess", Strings.resourceCulture);
            }
        }
        
        public static string DeveloperPages_Terminal_PaymentTerminal {
            get {
                return Strings.ResourceManager.GetString("DeveloperPages.Terminal.PaymentTerminal", Strings.resourceCulture);
            }
        }
        
        public static string DeveloperPages_Terminal_Quantity {
            get {
                return Strings.ResourceManager.GetString("DeveloperPages.Terminal.Quantity", Strings.resourceCulture);
            }
        }
        
        public static string DeveloperPages_Terminal_SkuOptional {
            get {
                return Strings.ResourceManager.GetString("DeveloperPages.Terminal.SkuOptional", Strings.resourceCulture);
            }
        }
        
        public static string DeveloperPages_Terminal_Swipe {
            get {
                return Strings.ResourceManager.GetString("DeveloperPages.Terminal.Swipe", Strings.resourceCulture);
            }
        }
        
        public static string FirstBase_CompanyTypeCorp {
            get {
                return Strings.ResourceManager.GetString("FirstBase.CompanyTypeCorp", Strings.resourceCulture);
            }
        }
        
        public static string FirstBase_CompanyTypeLlc {
            get {
                return Strings.ResourceManager.GetString("FirstBase.CompanyTypeLlc", Strings.resourceCulture);
            }
        }
        
        public static string FirstBase_CorpEndingCo {
            get {
                return Strings.ResourceManager.GetString("FirstBase.CorpEndingCo", Strings.resourceCulture);
            }
        }
        
        public static string FirstBase_CorpEndingCorp {
            get {
                return Strings.ResourceManager.GetString("FirstBase.CorpEndingCorp", Strings.resourceCulture);
            }
        }
        
        public static string FirstBase_CorpEndingCorporation {
            get {
                return Strings.ResourceManager.GetString("FirstBase.CorpEndingCorporation", Strings.resourceCulture);
            }
        }
        
        public static string FirstBase_CorpEndingInc {
            get {
                return Strings.ResourceManager.GetString("FirstBase.CorpEndingInc", Strings.resourceCulture);
            }
        }
        
        public static string FirstBase_CorpEndingIncorporated {
            get {
                return Strings.ResourceManager.GetString("FirstBase.CorpEndingIncorporated", Strings.resourceCulture);
            }
        }
        
        public static string FirstBase_LlcEndingLimited {
            get {
                return Strings.ResourceManager.GetString("FirstBase.LlcEndingLimited", Strings.resourceCulture);
            }
        }
        
        public static string FirstBase_LlcEndingLlc {
            get {
                return Strings.ResourceManager.GetString("FirstBase.LlcEndingLlc", Strings.resourceCulture);
            }
        }
        
        public static string FirstBase_LlcEndingLlcDots {
            get {
                return Strings.ResourceManager.GetString("FirstBase.LlcEndingLlcDots", Strings.resourceCulture);
            }
        }
        
        public static string FirstBase_LlcEndingLong {
            get {
                return Strings.ResourceManager.GetString("FirstBase.LlcEndingLong", Strings.resourceCulture);
            }
        }
        
        public static string FirstBase_LlcEndingLtd {
            get {
                return Strings.ResourceManager.GetString("FirstBase.LlcEndingLtd", Strings.resourceCulture);
            }
        }
        
        public static string InterappPages_InterappData_Amount {
            get {
                return Strings.ResourceManager.GetString("InterappPages.InterappData.Amount", Strings.resourceCulture);
            }
        }
        
        public static string InterappPages_InterappData_Game {
            get {
                return Strings.ResourceManager.GetString("InterappPages.InterappData.Game", Strings.resourceCulture);
            }
        }
        
        public static string InterappPages_InterappData_GameId {
            get {
                return Strings.ResourceManager.GetString("InterappPages.InterappData.GameId", Strings.resourceCulture);
            }
        }
        
        public static string InterappPages_InterappData_Id {
            get {
                return Strings.ResourceManager.GetString("InterappPages.InterappData.Id", Strings.resourceCulture);
            }
        }
        
        public static string InterappPages_InterappData_Info {
            get {
                return Strings.ResourceManager.GetString("InterappPages.InterappData.Info", Strings.resourceCulture);
            }
        }
        
        public static string InterappPages_InterappData_InterappTesting {
            get {
                return Strings.ResourceManager.GetString("InterappPages.InterappData.InterappTesting", Strings.resourceCulture);
            }
        }
        
        public static string InterappPages_InterappData_Summary {
            get {
                return Strings.ResourceManager.GetString("InterappPages.InterappData.Summary", Strings.resourceCulture);
            }
        }
        
        public static string InterappPages_InterappData_Type {
            get {
                return Strings.ResourceManager.GetString("InterappPages.InterappData.Type", Strings.resourceCulture);
            }
        }
        
        public static string Kreators_Posts_Caption {
            get {
                return Strings.ResourceManager.GetString("Kreators.Posts.Caption", Strings.resourceCulture);
            }
        }
        
        public static string Kreators_Posts_CreatePost {
            get {
                return Strings.ResourceManager.GetString("Kreators.Posts.CreatePost", Strings.resourceCulture);
            }
        }
        
        public static string Kreators_Posts_EditPost {
            get {
                return Strings.ResourceManager.GetString("Kreators.Posts.EditPost", Strings.resourceCulture);
            }
        }
        
        public static string Kreators_Posts_Kommunity {
            get {
                return Strings.ResourceManager.GetString("Kreators.Posts.Kommunity", Strings.resourceCulture);
            }
        }
        
        public static string Kreators_Posts_Pinned {
            get {
                return Strings.ResourceManager.GetString("Kreators.Posts.Pinned", Strings.resourceCulture);
            }
        }
        
        public static string Kreators_Posts_PostImage {
            get {
                return Strings.ResourceManager.GetString("Kreators.Posts.PostImage", Strings.resourceCulture);
            }
        }
        
        public static string Kreators_Posts_PostLink {
            get {
                return Strings.ResourceManager.GetString("Kreators.Posts.PostLink", Strings.resourceCulture);
            }
        }
        
        public static string Kreators_Posts_PostNoun {
            get {
                return Strings.ResourceManager.GetString("Kreators.Posts.PostNoun", Strings.resourceCulture);
            }
        }
        
        public static string Kreators_Posts_PostText {
            get {
                return Strings.ResourceManager.GetString("Kreators.Posts.PostText", Strings.resourceCulture);
            }
        }
        
        public static string Kreators_Posts_Title {
            get {
                return Strings.ResourceManager.GetString("Kreators.Posts.Title", Strings.resourceCulture);
            }
        }
        
        public static string Kreators_Subscriptions_Tier {
            get {
                return Strings.ResourceManager.GetString("Kreators.Subscriptions.Tier", Strings.resourceCulture);
            }
        }
        
        public static string Kreators_Subscriptions_Tiers {
            get {
                return Strings.ResourceManager.GetString("Kreators.Subscriptions.Tiers", Strings.resourceCulture);
            }
        }
        
        public static string Merchants_InformationCollection_City {
            get {
                return Strings.ResourceManager.GetString("Merchants.InformationCollection.City", Strings.resourceCulture);
            }
        }
        
        public static string Merchants_InformationCollection_ContactEmail {
            get {
                return Strings.ResourceManager.GetString("Merchants.InformationCollection.ContactEmail", Strings.resourceCulture);
            }
        }
        
        public static string Merchants_InformationCollection_ContactFirstName {
            get {
                return Strings.ResourceManager.GetString("Merchants.InformationCollection.ContactFirstName", Strings.resourceCulture);
            }
        }
        
        public static string Merchants_InformationCollection_ContactLastName {
            get {
                return Strings.ResourceManager.GetString("Merchants.InformationCollection.ContactLastName", Strings.resourceCulture);
            }
        }
        
        public static string Merchants_InformationCollection_ContactPhone {
            get {
                return Strings.ResourceManager.GetString("Merchants.InformationCollection.ContactPhone", Strings.resourceCulture);
            }
        }
        
        public static string Merchants_InformationCollection_Country {
            get {
                return Strings.ResourceManager.GetString("Merchants.InformationCollection.Country", Strings.resourceCulture);
            }
        }
        
        public static string Merchants_InformationCollection_Description {
            get {
                return Strings.ResourceManager.GetString("Merchants.InformationCollection.Description", Strings.resourceCulture);
            }
        }
        
        public static string Merchants_InformationCollection_FullName {
            get {
                return Strings.ResourceManager.GetString("Merchants.InformationCollection.FullName", Strings.resourceCulture);
            }
        }
        
        public static string Merchants_InformationCollection_PostalCode {
            get {
                return Strings.ResourceManager.GetString("Merchants.InformationCollection.PostalCode", Strings.resourceCulture);
            }
        }
        
        public static string Merchants_InformationCollection_State {
            get {
                return Strings.ResourceManager.GetString("Merchants.InformationCollection.State", Strings.resourceCulture);
            }
        }
        
        public static string Merchants_InformationCollection_StatementDescription {
            get {
                return Strings.ResourceManager.GetString("Merchants.InformationCollection.StatementDescription", Strings.resourceCulture);
            }
        }
        
        public static string Merchants_InformationCollection_StreetAddress {
            get {
                return Strings.ResourceManager.GetString("Merchants.InformationCollection.StreetAddress", Strings.resourceCulture);
            }
        }
        
        public static string Merchants_InformationCollection_Url {
            get {
                return Strings.ResourceManager.GetString("Merchants.InformationCollection.Url", Strings.resourceCulture);
            }
        }
        
        public static string OrganizationPages_Home_Featured {
            get {
                return Strings.ResourceManager.GetString("OrganizationPages.Home.Featured", Strings.resourceCulture);
            }
        }
        
        public static string OrganizationPages_Home_Organizations {
            get {
                return Strings.ResourceManager.GetString("OrganizationPages.Home.Organizations", Strings.resourceCulture);
            }
        }
        
        public static string OrganizationPages_Home_PlayNow {
            get {
                return Strings.ResourceManager.GetString("OrganizationPages.Home.PlayNow", Strings.resourceCulture);
            }
        }
        
        public static string PostPages_Common_NoComments {
            get {
                return Strings.ResourceManager.GetString("PostPages.Common.NoComments", Strings.resourceCulture);
            }
        }
        
        public static string PublicPages_Bootstrap_Downloading {
            get {
                return Strings.ResourceManager.GetString("PublicPages.Bootstrap.Downloading", Strings.resourceCulture);
            }
        }
        
        public static string PublicPages_Bootstrap_Update {
            get {
                return Strings.ResourceManager.GetString("PublicPages.Bootstrap.Update", Strings.resourceCulture);
            }
        }
        
        public static string PublicPages_Bootstrap_UpdateAvailable {
            get {
                return Strings.ResourceManager.GetString("PublicPages.Bootstrap.UpdateAvailable", Strings.resourceCulture);
            }
        }
        
        public static string PublicPages_Bootstrap_UpdateFound {
            get {
                return Strings.ResourceManager.GetString("PublicPages.Bootstrap.UpdateFound", Strings.resourceCulture);
            }
        }
        
        public static string PublicPages_Bootstrap_UpdateNow {
            get {
                return Strings.ResourceManager.GetString("PublicPages.Bootstrap.UpdateNow", Strings.resourceCulture);
            }
        }
        
        public static string PublicPages_Construction_UnderConstruction {
            get {
                return Strings.ResourceManager.GetString("PublicPages.Construction.UnderConstruction", Strings.resourceCulture);
            }
        }
        
        public static string PublicPages_CreateOrganization_BusinessUrl {
            get {
                return Strings.ResourceManager.GetString("PublicPages.CreateOrganization.BusinessUrl", Strings.resourceCulture);
            }
        }
        
        public static string PublicPages_CreateOrganization_ContactEmail {
            get {
                return Strings.ResourceManager.GetString("PublicPages.CreateOrganization.ContactEmail", Strings.resourceCulture);
            }
        }
        
        public static string PublicPages_CreateOrganization_ContactFirstName {
            get {
                return Strings.ResourceManager.GetString("PublicPages.CreateOrganization.ContactFirstName", Strings.resourceCulture);
            }
        }
        
        public static string PublicPages_CreateOrganization_ContactLastName {
            get {
                return Strings.ResourceManager.GetString("PublicPages.CreateOrganization.ContactLastName", Strings.resourceCulture);
            }
        }
        
        public static string PublicPages_CreateOrganization_ContactPhone {
            get {
                return Strings.ResourceManager.GetString("PublicPages.CreateOrganization.ContactPhone", Strings.resourceCulture);
            }
        }
        
        public static string PublicPages_CreateOrganization_OrganizationInfo {
            get {
                return Strings.ResourceManager.GetString("PublicPages.CreateOrganization.OrganizationInfo", Strings.resourceCulture);
            }
        }
        
        public static string PublicPages_CreateOrganization_OrganizationName {
            get {
                return Strings.ResourceManager.GetString("PublicPages.CreateOrganization.OrganizationName", Strings.resourceCulture);
            }
        }
        
        public static string PublicPages_CreateOrganization_Phone {
            get {
                return Strings.ResourceManager.GetString("PublicPages.CreateOrganization.Phone", Strings.resourceCulture);
            }
        }
        
        public static string PublicPages_CreateOrganization_RoleInfo {
            get {
                return Strings.ResourceManager.GetString("PublicPages.CreateOrganization.RoleInfo", Strings.resourceCulture);
            }
        }
        
        public static string PublicPages_ForgotPassword_BackToLogIn {
            get {
                return Strings.ResourceManager.GetString("PublicPages.ForgotPassword.BackToLogIn", Strings.resourceCulture);
            }
        }
        
        public static string PublicPages_ForgotPassword_ChangePassword {
            get {
                return Strings.ResourceManager.GetString("PublicPages.ForgotPassword.ChangePassword", Strings.resourceCulture);
            }
        }
        
        public static string PublicPages_ForgotPassword_ResetPassword {
            get {
                return Strings.ResourceManager.GetString("PublicPages.ForgotPassword.ResetPassword", Strings.resourceCulture);
            }
        }
        
        public static string PublicPages_ForgotPassword_Success {
            get {
                return Strings.ResourceManager.GetString("PublicPages.ForgotPassword.Success", Strings.resourceCulture);
            }
        }
        
        public static string PublicPages_ForgotPassword_VerifyCode {
            get {
                return Strings.ResourceManager.GetString("PublicPages.ForgotPassword.VerifyCode", Strings.resourceCulture);
            }
        }
        
        public static string PublicPages_Friends_Accepted {
            get {
                return Strings.ResourceManager.GetString("PublicPages.Friends.Accepted", Strings.resourceCulture);
            }
        }
        
        public static string PublicPages_Friends_AddFriend {
            get {
                return Strings.ResourceManager.GetString("PublicPages.Friends.AddFriend", Strings.resourceCulture);
            }
        }
        
        public static string PublicPages_Friends_BlockConfirmMessage {
            get {
                return Strings.ResourceManager.GetString("PublicPages.Friends.BlockConfirmMessage", Strings.resourceCulture);
            }
        }
        
        public static string PublicPages_Friends_BlockConfirmTitle {
            get {
                return Strings.ResourceManager.GetString("PublicPages.Friends.BlockConfirmTitle", Strings.resourceCulture);
            }
        }
        
        public static string PublicPages_Friends_Blocked {
            get {
                return Strings.ResourceManager.GetString("PublicPages.Friends.Blocked", Strings.resourceCulture);
            }
        }
        
        public static string PublicPages_Friends_BlockedUsers {
            get {
                return Strings.ResourceManager.GetString("PublicPages.Friends.BlockedUsers", Strings.resourceCulture);
            }
        }
        
        public static string PublicPages_Friends_Blocks {
            get {
                return Strings.ResourceManager.GetString("PublicPages.Friends.Blocks", Strings.resourceCulture);
            }
        }
        
        public static string PublicPages_Friends_Denied {
            get {
                return Strings.ResourceManager.GetString("PublicPages.Friends.Denied", Strings.resourceCulture);
            }
        }
        
        public static string PublicPages_Friends_FilterFriends {
            get {
                return Strings.ResourceManager.GetString("PublicPages.Friends.FilterFriends", Strings.resourceCulture);
            }
        }
        
        public static string PublicPages_Friends_FindFriends {
            get {
                return Strings.ResourceManager.GetString("PublicPages.Friends.FindFriends", Strings.resourceCulture);
            }
        }
        
        public static string PublicPages_Friends_Friends {
            get {
                return Strings.ResourceManager.GetString("PublicPages.Friends.Friends", Strings.resourceCulture);
            }
        }
        
        public static string PublicPages_Friends_Incoming {
            get {
                return Strings.ResourceManager.GetString("PublicPages.Friends.Incoming", Strings.resourceCulture);
            }
        }
        
        public static string PublicPages_Friends_Invites {
            get {
                return Strings.ResourceManager.GetString("PublicPages.Friends.Invites", Strings.resourceCulture);
            }
        }
        
        public static string PublicPages_Friends_NoBlockedFound {
            get {
                return Strings.ResourceManager.GetString("PublicPages.Friends.NoBlockedFound", Strings.resourceCulture);
            }
        }
        
        public static string PublicPages_Friends_NoFriends {
            get {
                return Strings.ResourceManager.GetString("PublicPages.Friends.NoFriends", Strings.resourceCulture);
            }
        }
        
        public static string PublicPages_Friends_NoRequests {
            get {
                return Strings.ResourceManager.GetString("PublicPages.Friends.NoRequests", Strings.resourceCulture);
            }
        }
        
        public static string PublicPages_Friends_NoUsersBlocked {
            get {
                return Strings.ResourceManager.GetString("PublicPages.Friends.NoUsersBlocked", Strings.resourceCulture);
            }
        }
        
        public static string PublicPages_Friends_Pending {
            get {
                return Strings.ResourceManager.GetString("PublicPages.Friends.Pending", Strings.resourceCulture);
            }
        }
        
        public static string PublicPages_Friends_PendingRequests {
            get {
                return Strings.ResourceManager.GetString("PublicPages.Friends.PendingRequests", Strings.resourceCulture);
            }
        }
        
        public static string PublicPages_Friends_Search {
            get {
                return Strings.ResourceManager.GetString("PublicPages.Friends.Search", Strings.resourceCulture);
            }
        }
        
        public static string PublicPages_Friends_SearchForBlockedGamers {
            get {
                return Strings.ResourceManager.GetString("PublicPages.Friends.SearchForBlockedGamers", Strings.resourceCulture);
            }
        }
        
        public static string PublicPages_Friends_SearchForGamers {
            get {
                return Strings.ResourceManager.GetString("PublicPages.Friends.SearchForGamers", Strings.resourceCulture);
            }
        }
        
        public static string PublicPages_Friends_SemanticProperties_FriendsNotiBadge {
            get {
                return Strings.ResourceManager.GetString("PublicPages.Friends.SemanticProperties.FriendsNotiBadge", Strings.resourceCulture);
            }
        }
        
        public static string PublicPages_Friends_SemanticProperties_LoadedResultsFmt {
            get {
                return Strings.ResourceManager.GetString("PublicPages.Friends.SemanticProperties.LoadedResultsFmt", Strings.resourceCulture);
            }
        }
        
        public static string PublicPages_Friends_SemanticProperties_LoadingResults {
            get {
                return Strings.ResourceManager.GetString("PublicPages.Friends.SemanticProperties.LoadingResults", Strings.resourceCulture);
            }
        }
        
        public static string PublicPages_Friends_SendRequest {
            get {
                return Strings.ResourceManager.GetString("PublicPages.Friends.SendRequest", Strings.resourceCulture);
            }
        }
        
        public static string PublicPages_Friends_Sent {
            get {
                return Strings.ResourceManager.GetString("PublicPages.Friends.Sent", Strings.resourceCulture);
            }
        }
        
        public static string PublicPages_Friends_SentRequestFmt {
            get {
                return Strings.ResourceManager.GetString("PublicPages.Friends.SentRequestFmt", Strings.resourceCulture);
            }
        }
        
        public static string PublicPages_GameSearch_IgdbGames {
            get {
                return Strings.ResourceManager.GetString("PublicPages.GameSearch.IgdbGames", Strings.resourceCulture);
            }
        }
        
        public static string PublicPages_GameSearch_ZendaviaGames {
            get {
                return Strings.ResourceManager.GetString("PublicPages.GameSearch.ZendaviaGames", Strings.resourceCulture);
            }
        }
        
        public static string PublicPages_GameSearch_SolrelioGames {
            get {
                return Strings.ResourceManager.GetString("PublicPages.GameSearch.SolrelioGames", Strings.resourceCulture);
            }
        }
        
        public static string PublicPages_GameSearch_NoResults {
            get {
                return Strings.ResourceManager.GetString("PublicPages.GameSearch.NoResults", Strings.resourceCulture);
            }
        }
        
        public static string PublicPages_GameSearch_NoResultsFound {
            get {
                return Strings.ResourceManager.GetString("PublicPages.GameSearch.NoResultsFound", Strings.resourceCulture);
            }
        }
        
        public static string PublicPages_GameSearch_NoSearchResultsFor {
            get {
                return Strings.ResourceManager.GetString("PublicPages.GameSearch.NoSearchResultsFor", Strings.resourceCulture);
            }
        }
        
        public static string PublicPages_GameSearch_NoSearchResultsForFmt {
            get {
                return Strings.ResourceManager.GetString("PublicPages.GameSearch.NoSearchResultsForFmt", Strings.resourceCulture);
            }
        }
        
        public static string PublicPages_GameSearch_ViewAllGames {
            get {
                return Strings.ResourceManager.GetString("PublicPages.GameSearch.ViewAllGames", Strings.resourceCulture);
            }
        }
        
        public static string PublicPages_Interact_AddFriends {
            get {
                return Strings.ResourceManager.GetString("PublicPages.Interact.AddFriends", Strings.resourceCulture);
            }
        }
        
        public static string PublicPages_Interact_Blocks {
            get {
                return Strings.ResourceManager.GetString("PublicPages.Interact.Blocks", Strings.resourceCulture);
            }
        }
        
        public static string PublicPages_Interact_Online {
            get {
                return Strings.ResourceManager.GetString("PublicPages.Interact.Online", Strings.resourceCulture);
            }
        }
    }
}
