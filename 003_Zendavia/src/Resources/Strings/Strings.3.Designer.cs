namespace Zendavia.Resources.Strings {
    public partial class Strings {
        
        public static string Common_Popup_CreateShortcut {
            get {
                return ResourceManager.GetString("Common.Popup.CreateShortcut", resourceCulture);
            }
        }
        
        public static string Common_Popup_Dismiss {
            get {
                return ResourceManager.GetString("Common.Popup.Dismiss", resourceCulture);
            }
        }
        
        public static string Common_Popup_DoNotShowAgain {
            get {
                return ResourceManager.GetString("Common.Popup.DoNotShowAgain", resourceCulture);
            }
        }
        
        public static string Common_Popup_DownloadSize {
            get {
                return ResourceManager.GetString("Common.Popup.DownloadSize", resourceCulture);
            }
        }
        
        public static string Common_Popup_EditList {
            get {
                return ResourceManager.GetString("Common.Popup.EditList", resourceCulture);
            }
        }
        
        public static string Common_Popup_EditMedia {
            get {
                return ResourceManager.GetString("Common.Popup.EditMedia", resourceCulture);
            }
        }
        
        public static string Common_Popup_EnterPin {
            get {
                return ResourceManager.GetString("Common.Popup.EnterPin", resourceCulture);
            }
        }
        
        public static string Common_Popup_EnterPinRemove {
            get {
                return ResourceManager.GetString("Common.Popup.EnterPinRemove", resourceCulture);
            }
        }
        
        public static string Common_Popup_EnterValue {
            get {
                return ResourceManager.GetString("Common.Popup.EnterValue", resourceCulture);
            }
        }
        
        public static string Common_Popup_Feedback {
            get {
                return ResourceManager.GetString("Common.Popup.Feedback", resourceCulture);
            }
        }
        
        public static string Common_Popup_Genre {
            get {
                return ResourceManager.GetString("Common.Popup.Genre", resourceCulture);
            }
        }
        
        public static string Common_Popup_Hidden {
            get {
                return ResourceManager.GetString("Common.Popup.Hidden", resourceCulture);
            }
        }
        
        public static string Common_Popup_Installed {
            get {
                return ResourceManager.GetString("Common.Popup.Installed", resourceCulture);
            }
        }
        
        public static string Common_Popup_ZendaviaHasUpdated {
            get {
                return ResourceManager.GetString("Common.Popup.ZendaviaHasUpdated", resourceCulture);
            }
        }
        
        public static string Common_Popup_ZendaviaPlus_AreYouSureCancelPlus {
            get {
                return ResourceManager.GetString("Common.Popup.ZendaviaPlus.AreYouSureCancelPlus", resourceCulture);
            }
        }
        
        public static string Common_Popup_ZendaviaPlus_CancelFailure {
            get {
                return ResourceManager.GetString("Common.Popup.ZendaviaPlus.CancelFailure", resourceCulture);
            }
        }
        
        public static string Common_Popup_ZendaviaPlus_CancelSuccess {
            get {
                return ResourceManager.GetString("Common.Popup.ZendaviaPlus.CancelSuccess", resourceCulture);
            }
        }
        
        public static string Common_Popup_ZendaviaPlus_Checkout {
            get {
                return ResourceManager.GetString("Common.Popup.ZendaviaPlus.Checkout", resourceCulture);
            }
        }
        
        public static string Common_Popup_ZendaviaPlus_CurseForgeSupport {
            get {
                return ResourceManager.GetString("Common.Popup.ZendaviaPlus.CurseForgeSupport", resourceCulture);
            }
        }
        
        public static string Common_Popup_ZendaviaPlus_DeleteProfile {
            get {
                return ResourceManager.GetString("Common.Popup.ZendaviaPlus.DeleteProfile", resourceCulture);
            }
        }
        
        public static string Common_Popup_ZendaviaPlus_EnhancedAIRec {
            get {
                return ResourceManager.GetString("Common.Popup.ZendaviaPlus.EnhancedAIRec", resourceCulture);
            }
        }
        
        public static string Common_Popup_ZendaviaPlus_ExclusiveSkins {
            get {
                return ResourceManager.GetString("Common.Popup.ZendaviaPlus.ExclusiveSkins", resourceCulture);
            }
        }
        
        public static string Common_Popup_ZendaviaPlus_FailedRetrieveSub {
            get {
                return ResourceManager.GetString("Common.Popup.ZendaviaPlus.FailedRetrieveSub", resourceCulture);
            }
        }
        
        public static string Common_Popup_ZendaviaPlus_FamilySupport {
            get {
                return ResourceManager.GetString("Common.Popup.ZendaviaPlus.FamilySupport", resourceCulture);
            }
        }
        
        public static string Common_Popup_ZendaviaPlus_FirstMonthFree {
            get {
                return ResourceManager.GetString("Common.Popup.ZendaviaPlus.FirstMonthFree", resourceCulture);
            }
        }
        
        public static string Common_Popup_ZendaviaPlus_ZendaviaPlusPopup {
            get {
                return ResourceManager.GetString("Common.Popup.ZendaviaPlus.ZendaviaPlusPopup", resourceCulture);
            }
        }
        
        public static string Common_Popup_ZendaviaPlus_LoseAccess {
            get {
                return ResourceManager.GetString("Common.Popup.ZendaviaPlus.LoseAccess", resourceCulture);
            }
        }
        
        public static string Common_Popup_ZendaviaPlus_MaximumProfiles {
            get {
                return ResourceManager.GetString("Common.Popup.ZendaviaPlus.MaximumProfiles", resourceCulture);
            }
        }
        
        public static string Common_Popup_ZendaviaPlus_MaximumProfilesLimit {
            get {
                return ResourceManager.GetString("Common.Popup.ZendaviaPlus.MaximumProfilesLimit", resourceCulture);
            }
        }
        
        public static string Common_Popup_ZendaviaPlus_MaximumProfilesLimitFmt {
            get {
                return ResourceManager.GetString("Common.Popup.ZendaviaPlus.MaximumProfilesLimitFmt", resourceCulture);
            }
        }
        
        public static string Common_Popup_ZendaviaPlus_MorePowerRewards {
            get {
                return ResourceManager.GetString("Common.Popup.ZendaviaPlus.MorePowerRewards", resourceCulture);
            }
        }
        
        public static string Common_Popup_ZendaviaPlus_PayAnnually {
            get {
                return ResourceManager.GetString("Common.Popup.ZendaviaPlus.PayAnnually", resourceCulture);
            }
        }
        
        public static string Common_Popup_ZendaviaPlus_PayMonthly {
            get {
                return ResourceManager.GetString("Common.Popup.ZendaviaPlus.PayMonthly", resourceCulture);
            }
        }
        
        public static string Common_Popup_ZendaviaPlus_PlaySmarter {
            get {
                return ResourceManager.GetString("Common.Popup.ZendaviaPlus.PlaySmarter", resourceCulture);
            }
        }
        
        public static string Common_Popup_ZendaviaPlus_PlusIsPremium {
            get {
                return ResourceManager.GetString("Common.Popup.ZendaviaPlus.PlusIsPremium", resourceCulture);
            }
        }
        
        public static string Common_Popup_ZendaviaPlus_PricePerMonth {
            get {
                return ResourceManager.GetString("Common.Popup.ZendaviaPlus.PricePerMonth", resourceCulture);
            }
        }
        
        public static string Common_Popup_ZendaviaPlus_PricePerMonthFmt {
            get {
                return ResourceManager.GetString("Common.Popup.ZendaviaPlus.PricePerMonthFmt", resourceCulture);
            }
        }
        
        public static string Common_Popup_ZendaviaPlus_PricePerYear {
            get {
                return ResourceManager.GetString("Common.Popup.ZendaviaPlus.PricePerYear", resourceCulture);
            }
        }
        
        public static string Common_Popup_ZendaviaPlus_PricePerYearFmt {
            get {
                return ResourceManager.GetString("Common.Popup.ZendaviaPlus.PricePerYearFmt", resourceCulture);
            }
        }
        
        public static string Common_Popup_ZendaviaPlus_SaveMonthsFmt {
            get {
                return ResourceManager.GetString("Common.Popup.ZendaviaPlus.SaveMonthsFmt", resourceCulture);
            }
        }
        
        public static string Common_Popup_ZendaviaPlus_SaveTwoMonths {
            get {
                return ResourceManager.GetString("Common.Popup.ZendaviaPlus.SaveTwoMonths", resourceCulture);
            }
        }
        
        public static string Common_Popup_ZendaviaPlus_SpecialPartnerOffers {
            get {
                return ResourceManager.GetString("Common.Popup.ZendaviaPlus.SpecialPartnerOffers", resourceCulture);
            }
        }
        
        public static string Common_Popup_ZendaviaPlus_StartFreeTrial {
            get {
                return ResourceManager.GetString("Common.Popup.ZendaviaPlus.StartFreeTrial", resourceCulture);
            }
        }
        
        public static string Common_Popup_ZendaviaPlus_StartMonthFreeFmt {
            get {
                return ResourceManager.GetString("Common.Popup.ZendaviaPlus.StartMonthFreeFmt", resourceCulture);
            }
        }
        
        public static string Common_Popup_ZendaviaPlus_StartOneMonthFree {
            get {
                return ResourceManager.GetString("Common.Popup.ZendaviaPlus.StartOneMonthFree", resourceCulture);
            }
        }
        
        public static string Common_Popup_ZendaviaPlus_UpdatePayFailure {
            get {
                return ResourceManager.GetString("Common.Popup.ZendaviaPlus.UpdatePayFailure", resourceCulture);
            }
        }
        
        public static string Common_Popup_ZendaviaPlus_UpdatePayMethod {
            get {
                return ResourceManager.GetString("Common.Popup.ZendaviaPlus.UpdatePayMethod", resourceCulture);
            }
        }
        
        public static string Common_Popup_ZendaviaPlus_UpdatePaySuccess {
            get {
                return ResourceManager.GetString("Common.Popup.ZendaviaPlus.UpdatePaySuccess", resourceCulture);
            }
        }
        
        public static string Common_Popup_ZendaviaPlus_UploadCustomGames {
            get {
                return ResourceManager.GetString("Common.Popup.ZendaviaPlus.UploadCustomGames", resourceCulture);
            }
        }
        
        public static string Common_Popup_ZendaviaUpdateSuccess {
            get {
                return ResourceManager.GetString("Common.Popup.ZendaviaUpdateSuccess", resourceCulture);
            }
        }
        
        public static string Common_Popup_ZendaviaUpdateSuccessfmt {
            get {
                return ResourceManager.GetString("Common.Popup.ZendaviaUpdateSuccessfmt", resourceCulture);
            }
        }
        
        public static string Common_Popup_LearnMore {
            get {
                return ResourceManager.GetString("Common.Popup.LearnMore", resourceCulture);
            }
        }
        
        public static string Common_Popup_NewFeatures {
            get {
                return ResourceManager.GetString("Common.Popup.NewFeatures", resourceCulture);
            }
        }
        
        public static string Common_Popup_NewPin {
            get {
                return ResourceManager.GetString("Common.Popup.NewPin", resourceCulture);
            }
        }
        
        public static string Common_Popup_None {
            get {
                return ResourceManager.GetString("Common.Popup.None", resourceCulture);
            }
        }
        
        public static string Common_Popup_Ok {
            get {
                return ResourceManager.GetString("Common.Popup.Ok", resourceCulture);
            }
        }
        
        public static string Common_Popup_OverrideExistingPlaylist {
            get {
                return ResourceManager.GetString("Common.Popup.OverrideExistingPlaylist", resourceCulture);
            }
        }
        
        public static string Common_Popup_OverridePlaylist {
            get {
                return ResourceManager.GetString("Common.Popup.OverridePlaylist", resourceCulture);
            }
        }
        
        public static string Common_Popup_PageInfo_AISearch_SectionOneBody {
            get {
                return ResourceManager.GetString("Common.Popup.PageInfo.AISearch.SectionOneBody", resourceCulture);
            }
        }
        
        public static string Common_Popup_PageInfo_AISearch_SectionOneHeading {
            get {
                return ResourceManager.GetString("Common.Popup.PageInfo.AISearch.SectionOneHeading", resourceCulture);
            }
        }
        
        public static string Common_Popup_PageInfo_AISearch_SectionTwoBody {
            get {
                return ResourceManager.GetString("Common.Popup.PageInfo.AISearch.SectionTwoBody", resourceCulture);
            }
        }
        
        public static string Common_Popup_PageInfo_AISearch_SectionTwoHeading {
            get {
                return ResourceManager.GetString("Common.Popup.PageInfo.AISearch.SectionTwoHeading", resourceCulture);
            }
        }
        
        public static string Common_Popup_PageInfo_Apps_SectionOneBody {
            get {
                return ResourceManager.GetString("Common.Popup.PageInfo.Apps.SectionOneBody", resourceCulture);
            }
        }
        
        public static string Common_Popup_PageInfo_Apps_SectionOneHeading {
            get {
                return ResourceManager.GetString("Common.Popup.PageInfo.Apps.SectionOneHeading", resourceCulture);
            }
        }
        
        public static string Common_Popup_PageInfo_Apps_SectionTwoBody {
            get {
                return ResourceManager.GetString("Common.Popup.PageInfo.Apps.SectionTwoBody", resourceCulture);
            }
        }
        
        public static string Common_Popup_PageInfo_Apps_SectionTwoHeading {
            get {
                return ResourceManager.GetString("Common.Popup.PageInfo.Apps.SectionTwoHeading", resourceCulture);
            }
        }
        
        public static string Common_Popup_PageInfo_Apps_Title {
            get {
                return ResourceManager.GetString("Common.Popup.PageInfo.Apps.Title", resourceCulture);
            }
        }
        
        public static string Common_Popup_PageInfo_Bookmark_SectionOneBody {
            get {
                return ResourceManager.GetString("Common.Popup.PageInfo.Bookmark.SectionOneBody", resourceCulture);
            }
        }
        
        public static string Common_Popup_PageInfo_Bookmark_SectionOneHeading {
            get {
                return ResourceManager.GetString("Common.Popup.PageInfo.Bookmark.SectionOneHeading", resourceCulture);
            }
        }
        
        public static string Common_Popup_PageInfo_Bookmark_SectionTwoBody {
            get {
                return ResourceManager.GetString("Common.Popup.PageInfo.Bookmark.SectionTwoBody", resourceCulture);
            }
        }
        
        public static string Common_Popup_PageInfo_Bookmark_SectionTwoHeading {
            get {
                return ResourceManager.GetString("Common.Popup.PageInfo.Bookmark.SectionTwoHeading", resourceCulture);
            }
        }
        
        public static string Common_Popup_PageInfo_Bookmark_Title {
            get {
                return ResourceManager.GetString("Common.Popup.PageInfo.Bookmark.Title", resourceCulture);
            }
        }
        
        public static string Common_Popup_PageInfo_GameDetails_SectionOneBody {
            get {
                return ResourceManager.GetString("Common.Popup.PageInfo.GameDetails.SectionOneBody", resourceCulture);
            }
        }
        
        public static string Common_Popup_PageInfo_GameDetails_SectionOneHeading {
            get {
                return ResourceManager.GetString("Common.Popup.PageInfo.GameDetails.SectionOneHeading", resourceCulture);
            }
        }
        
        public static string Common_Popup_PageInfo_GameDetails_SectionTwoBody {
            get {
                return ResourceManager.GetString("Common.Popup.PageInfo.GameDetails.SectionTwoBody", resourceCulture);
            }
        }
        
        public static string Common_Popup_PageInfo_GameDetails_SectionTwoHeading {
            get {
                return ResourceManager.GetString("Common.Popup.PageInfo.GameDetails.SectionTwoHeading", resourceCulture);
            }
        }
        
        public static string Common_Popup_PageInfo_GameDetails_Title {
            get {
                return ResourceManager.GetString("Common.Popup.PageInfo.GameDetails.Title", resourceCulture);
            }
        }
        
        public static string Common_Popup_PageInfo_Hub_SectionOneBody {
            get {
                return ResourceManager.GetString("Common.Popup.PageInfo.Hub.SectionOneBody", resourceCulture);
            }
        }
        
        public static string Common_Popup_PageInfo_Hub_SectionOneHeading {
            get {
                return ResourceManager.GetString("Common.Popup.PageInfo.Hub.SectionOneHeading", resourceCulture);
            }
        }
        
        public static string Common_Popup_PageInfo_Hub_SectionTwoBody {
            get {
                return ResourceManager.GetString("Common.Popup.PageInfo.Hub.SectionTwoBody", resourceCulture);
            }
        }
        
        public static string Common_Popup_PageInfo_Hub_SectionTwoHeading {
            get {
                return ResourceManager.GetString("Common.Popup.PageInfo.Hub.SectionTwoHeading", resourceCulture);
            }
        }
        
        public static string Common_Popup_PageInfo_Hub_Title {
            get {
                return ResourceManager.GetString("Common.Popup.PageInfo.Hub.Title", resourceCulture);
            }
        }
        
        public static string Common_Popup_PageInfo_Kollections_SectionOneBody {
            get {
                return ResourceManager.GetString("Common.Popup.PageInfo.Kollections.SectionOneBody", resourceCulture);
            }
        }
        
        public static string Common_Popup_PageInfo_Kollections_SectionOneHeading {
            get {
                return ResourceManager.GetString("Common.Popup.PageInfo.Kollections.SectionOneHeading", resourceCulture);
            }
        }
        
        public static string Common_Popup_PageInfo_Kollections_SectionTwoBody {
            get {
                return ResourceManager.GetString("Common.Popup.PageInfo.Kollections.SectionTwoBody", resourceCulture);
            }
        }
        
        public static string Common_Popup_PageInfo_Kollections_SectionTwoHeading {
            get {
                return ResourceManager.GetString("Common.Popup.PageInfo.Kollections.SectionTwoHeading", resourceCulture);
            }
        }
        
        public static string Common_Popup_PageInfo_Kollections_Title {
            get {
                return ResourceManager.GetString("Common.Popup.PageInfo.Kollections.Title", resourceCulture);
            }
        }
        
        public static string Common_Popup_PageInfo_Library_SectionOneBody {
            get {
                return ResourceManager.GetString("Common.Popup.PageInfo.Library.SectionOneBody", resourceCulture);
            }
        }
        
        public static string Common_Popup_PageInfo_Library_SectionOneHeading {
            get {
                return ResourceManager.GetString("Common.Popup.PageInfo.Library.SectionOneHeading", resourceCulture);
            }
        }
        
        public static string Common_Popup_PageInfo_Library_SectionTwoBody {
            get {
                return ResourceManager.GetString("Common.Popup.PageInfo.Library.SectionTwoBody", resourceCulture);
            }
        }
        
        public static string Common_Popup_PageInfo_Library_SectionTwoHeading {
            get {
                return ResourceManager.GetString("Common.Popup.PageInfo.Library.SectionTwoHeading", resourceCulture);
            }
        }
        
        public static string Common_Popup_PageInfo_Library_Title {
            get {
                return ResourceManager.GetString("Common.Popup.PageInfo.Library.Title", resourceCulture);
            }
        }
        
        public static string Common_Popup_PageInfo_LocalGames_SectionOneBody {
            get {
                return ResourceManager.GetString("Common.Popup.PageInfo.LocalGames.SectionOneBody", resourceCulture);
            }
        }
        
        public static string Common_Popup_PageInfo_LocalGames_SectionOneHeading {
            get {
                return ResourceManager.GetString("Common.Popup.PageInfo.LocalGames.SectionOneHeading", resourceCulture);
            }
        }
        
        public static string Common_Popup_PageInfo_LocalGames_SectionTwoBody {
            get {
                return ResourceManager.GetString("Common.Popup.PageInfo.LocalGames.SectionTwoBody", resourceCulture);
            }
        }
        
        public static string Common_Popup_PageInfo_LocalGames_SectionTwoHeading {
            get {
                return ResourceManager.GetString("Common.Popup.PageInfo.LocalGames.SectionTwoHeading", resourceCulture);
            }
        }
        
        public static string Common_Popup_PageInfo_LocalGames_Title {
            get {
                return ResourceManager.GetString("Common.Popup.PageInfo.LocalGames.Title", resourceCulture);
            }
        }
        
        public static string Common_Popup_PageInfo_Skins_SectionOneBody {
            get {
                return ResourceManager.GetString("Common.Popup.PageInfo.Skins.SectionOneBody", resourceCulture);
            }
        }
        
        public static string Common_Popup_PageInfo_Skins_SectionOneHeading {
            get {
                return ResourceManager.GetString("Common.Popup.PageInfo.Skins.SectionOneHeading", resourceCulture);
            }
        }
        
        public static string Common_Popup_PageInfo_Skins_SectionTwoBody {
            get {
                return ResourceManager.GetString("Common.Popup.PageInfo.Skins.SectionTwoBody", resourceCulture);
            }
        }
        
        public static string Common_Popup_PageInfo_Skins_SectionTwoHeading {
            get {
                return ResourceManager.GetString("Common.Popup.PageInfo.Skins.SectionTwoHeading", resourceCulture);
            }
        }
        
        public static string Common_Popup_PageInfo_Skins_Title {
            get {
                return ResourceManager.GetString("Common.Popup.PageInfo.Skins.Title", resourceCulture);
            }
        }
        
        public static string Common_Popup_PageInfo_Stream_SectionOneBody {
            get {
                return ResourceManager.GetString("Common.Popup.PageInfo.Stream.SectionOneBody", resourceCulture);
            }
        }
        
        public static string Common_Popup_PageInfo_Stream_SectionOneHeading {
            get {
                return ResourceManager.GetString("Common.Popup.PageInfo.Stream.SectionOneHeading", resourceCulture);
            }
        }
        
        public static string Common_Popup_PageInfo_Stream_SectionTwoBody {
            get {
                return ResourceManager.GetString("Common.Popup.PageInfo.Stream.SectionTwoBody", resourceCulture);
            }
        }
        
        public static string Common_Popup_PageInfo_Stream_SectionTwoHeading {
            get {
                return ResourceManager.GetString("Common.Popup.PageInfo.Stream.SectionTwoHeading", resourceCulture);
            }
        }
        
        public static string Common_Popup_PageInfo_Stream_Title {
            get {
                return ResourceManager.GetString("Common.Popup.PageInfo.Stream.Title", resourceCulture);
            }
        }
        
        public static string Common_Popup_PatchNotes {
            get {
                return ResourceManager.GetString("Common.Popup.PatchNotes", resourceCulture);
            }
        }
        
        public static string Common_Popup_Path {
            get {
                return ResourceManager.GetString("Common.Popup.Path", resourceCulture);
            }
        }
        
        public static string Common_Popup_PickThumbnail {
            get {
                return ResourceManager.GetString("Common.Popup.PickThumbnail", resourceCulture);
            }
        }
        
        public static string Common_Popup_PickVideo {
            get {
                return ResourceManager.GetString("Common.Popup.PickVideo", resourceCulture);
            }
        }
        
        public static string Common_Popup_PinNoMatch {
            get {
                return ResourceManager.GetString("Common.Popup.PinNoMatch", resourceCulture);
            }
        }
        
        public static string Common_Popup_Platform {
            get {
                return ResourceManager.GetString("Common.Popup.Platform", resourceCulture);
            }
        }
        
        public static string Common_Popup_Playlist {
            get {
                return ResourceManager.GetString("Common.Popup.Playlist", resourceCulture);
            }
        }
        
        public static string Common_Popup_PleaseDescribeIssue {
            get {
                return ResourceManager.GetString("Common.Popup.PleaseDescribeIssue", resourceCulture);
            }
        }
        
        public static string Common_Popup_RemoveLocalGameFmt {
            get {
                return ResourceManager.GetString("Common.Popup.RemoveLocalGameFmt", resourceCulture);
            }
        }
        
        public static string Common_Popup_ReportBug {
            get {
                return ResourceManager.GetString("Common.Popup.ReportBug", resourceCulture);
            }
        }
        
        public static string Common_Popup_RequiredStorage {
            get {
                return ResourceManager.GetString("Common.Popup.RequiredStorage", resourceCulture);
            }
        }
        
        public static string Common_Popup_RestoreDefault {
            get {
                return ResourceManager.GetString("Common.Popup.RestoreDefault", resourceCulture);
            }
        }
        
        public static string Common_Popup_RestrictedGame {
            get {
                return ResourceManager.GetString("Common.Popup.RestrictedGame", resourceCulture);
            }
        }
        
        public static string Common_Popup_RetryUpdate {
            get {
                return ResourceManager.GetString("Common.Popup.RetryUpdate", resourceCulture);
            }
        }
        
        public static string Common_Popup_SelectedGenreFmt {
            get {
                return ResourceManager.GetString("Common.Popup.SelectedGenreFmt", resourceCulture);
            }
        }
        
        public static string Common_Popup_SelectGenreLimit {
            get {
                return ResourceManager.GetString("Common.Popup.SelectGenreLimit", resourceCulture);
            }
        }
        
        public static string Common_Popup_SetPin {
            get {
                return ResourceManager.GetString("Common.Popup.SetPin", resourceCulture);
            }
        }
        
        public static string Common_Popup_Streamable {
            get {
                return ResourceManager.GetString("Common.Popup.Streamable", resourceCulture);
            }
        }
        
        public static string Common_Popup_Subscription {
            get {
                return ResourceManager.GetString("Common.Popup.Subscription", resourceCulture);
            }
        }
        
        public static string Common_Popup_Support {
            get {
                return ResourceManager.GetString("Common.Popup.Support", resourceCulture);
            }
        }
        
        public static string Common_Popup_Update_DownloadPercentFmt {
            get {
                return ResourceManager.GetString("Common.Popup.Update.DownloadPercentFmt", resourceCulture);
            }
        }
        
        public static string Common_Popup_Update_RestartForUpdate {
            get {
                return ResourceManager.GetString("Common.Popup.Update.RestartForUpdate", resourceCulture);
            }
        }
        
        public static string Common_Popup_Update_UpdateFailedMulti {
            get {
                return ResourceManager.GetString("Common.Popup.Update.UpdateFailedMulti", resourceCulture);
            }
        }
        
        public static string Common_Popup_Update_UpdatingFailed {
            get {
                return ResourceManager.GetString("Common.Popup.Update.UpdatingFailed", resourceCulture);
            }
        }
        
        public static string Common_Popup_Update_UpdatingToFmt {
            get {
                return ResourceManager.GetString("Common.Popup.Update.UpdatingToFmt", resourceCulture);
            }
        }
        
        public static string Common_Popup_UpdateFailedConnection {
            get {
                return ResourceManager.GetString("Common.Popup.UpdateFailedConnection", resourceCulture);
            }
        }
        
        public static string Common_Popup_UpdateFailedMultiple {
            get {
                return ResourceManager.GetString("Common.Popup.UpdateFailedMultiple", resourceCulture);
            }
        }
        
        public static string Common_Popup_UpdateRequired {
            get {
                return ResourceManager.GetString("Common.Popup.UpdateRequired", resourceCulture);
            }
        }
        
        public static string Common_Popup_UploadMedia {
            get {
                return ResourceManager.GetString("Common.Popup.UploadMedia", resourceCulture);
            }
        }
        
        public static string Common_Popup_View {
            get {
                return ResourceManager.GetString("Common.Popup.View", resourceCulture);
            }
        }
        
        public static string Common_Popup_Website {
            get {
                return ResourceManager.GetString("Common.Popup.Website", resourceCulture);
            }
        }
        
        public static string Common_Popup_YourAccountNoAccessGame {
            get {
                return ResourceManager.GetString("Common.Popup.YourAccountNoAccessGame", resourceCulture);
            }
        }
        
        public static string Common_Profile_DisplayName {
            get {
                return ResourceManager.GetString("Common.Profile.DisplayName", resourceCulture);
            }
        }
        
        public static string Common_Profile_Email {
            get {
                return ResourceManager.GetString("Common.Profile.Email", resourceCulture);
            }
        }
        
        public static string Common_Profile_EmailAddress {
            get {
                return ResourceManager.GetString("Common.Profile.EmailAddress", resourceCulture);
            }
        }
        
        public static string Common_Profile_FirstName {
            get {
                return ResourceManager.GetString("Common.Profile.FirstName", resourceCulture);
            }
        }
        
        public static string Common_Profile_LastName {
            get {
                return ResourceManager.GetString("Common.Profile.LastName", resourceCulture);
            }
        }
        
        public static string Common_Profile_ProfileSettings {
            get {
                return ResourceManager.GetString("Common.Profile.ProfileSettings", resourceCulture);
            }
        }
        
        public static string Common_Roles_Admin {
            get {
                return ResourceManager.GetString("Common.Roles.Admin", resourceCulture);
            }
        }
        
        public static string Common_Roles_Administrator {
            get {
                return ResourceManager.GetString("Common.Roles.Administrator", resourceCulture);
            }
        }
        
        public static string Common_Roles_Administrators {
            get {
                return ResourceManager.GetString("Common.Roles.Administrators", resourceCulture);
            }
        }
        
        public static string Common_Roles_Admins {
            get {
                return ResourceManager.GetString("Common.Roles.Admins", resourceCulture);
            }
        }
        
        public static string Common_Roles_Developer {
            get {
                return ResourceManager.GetString("Common.Roles.Developer", resourceCulture);
            }
        }
        
        public static string Common_Roles_Developers {
            get {
                return ResourceManager.GetString("Common.Roles.Developers", resourceCulture);
            }
        }
        
        public static string Common_Roles_Gamer {
            get {
                return ResourceManager.GetString("Common.Roles.Gamer", resourceCulture);
            }
        }
        
        public static string Common_Roles_Gamers {
            get {
                return ResourceManager.GetString("Common.Roles.Gamers", resourceCulture);
            }
        }
        
        public static string Common_Roles_ZendaviaDeveloper {
            get {
                return ResourceManager.GetString("Common.Roles.ZendaviaDeveloper", resourceCulture);
            }
        }
        
        public static string Common_Roles_ZendaviaGamer {
            get {
                return ResourceManager.GetString("Common.Roles.ZendaviaGamer", resourceCulture);
            }
        }
        
        public static string Common_Roles_ZendaviaKreator {
            get {
                return ResourceManager.GetString("Common.Roles.ZendaviaKreator", resourceCulture);
            }
        }
        
        public static string Common_Roles_Kreator {
            get {
                return ResourceManager.GetString("Common.Roles.Kreator", resourceCulture);
            }
        }
        
        public static string Common_Roles_Kreators {
            get {
                return ResourceManager.GetString("Common.Roles.Kreators", resourceCulture);
            }
        }
        
        public static string Common_Roles_User {
            get {
                return ResourceManager.GetString("Common.Roles.User", resourceCulture);
            }
        }
        
        public static string Common_Roles_Users {
            get {
                return ResourceManager.GetString("Common.Roles.Users", resourceCulture);
            }
        }
        
        public static string Common_Store_Card {
            get {
                return ResourceManager.GetString("Common.Store.Card", resourceCulture);
            }
        }
        
        public static string Common_Store_CombinedSubtotal {
            get {
                return ResourceManager.GetString("Common.Store.CombinedSubtotal", resourceCulture);
            }
        }
        
        public static string Common_Store_Cover {
            get {
                return ResourceManager.GetString("Common.Store.Cover", resourceCulture);
            }
        }
        
        public static string Common_Store_DevelopedBy {
            get {
                return ResourceManager.GetString("Common.Store.DevelopedBy", resourceCulture);
            }
        }
        
        public static string Common_Store_Developer {
            get {
                return ResourceManager.GetString("Common.Store.Developer", resourceCulture);
            }
        }
        
        public static string Common_Store_Discount {
            get {
                return ResourceManager.GetString("Common.Store.Discount", resourceCulture);
            }
        }
        
        public static string Common_Store_DiscountedPrice {
            get {
                return ResourceManager.GetString("Common.Store.DiscountedPrice", resourceCulture);
            }
        }
        
        public static string Common_Store_Genre {
            get {
                return ResourceManager.GetString("Common.Store.Genre", resourceCulture);
            }
        }
        
        public static string Common_Store_Graphics {
            get {
                return ResourceManager.GetString("Common.Store.Graphics", resourceCulture);
            }
        }
        
        public static string Common_Store_InstallSize {
            get {
                return ResourceManager.GetString("Common.Store.InstallSize", resourceCulture);
            }
        }
        
        public static string Common_Store_Media {
            get {
                return ResourceManager.GetString("Common.Store.Media", resourceCulture);
            }
        }
        
        public static string Common_Store_Network {
            get {
                return ResourceManager.GetString("Common.Store.Network", resourceCulture);
            }
        }
        
        public static string Common_Store_NoTechReqs {
            get {
                return ResourceManager.GetString("Common.Store.NoTechReqs", resourceCulture);
            }
        }
        
        public static string Common_Store_OnSale {
            get {
                return ResourceManager.GetString("Common.Store.OnSale", resourceCulture);
            }
        }
        
        public static string Common_Store_Owned {
            get {
                return ResourceManager.GetString("Common.Store.Owned", resourceCulture);
            }
        }
        
        public static string Common_Store_Platform {
            get {
                return ResourceManager.GetString("Common.Store.Platform", resourceCulture);
            }
        }
        
        public static string Common_Store_Preorder {
            get {
                return ResourceManager.GetString("Common.Store.Preorder", resourceCulture);
            }
        }
        
        public static string Common_Store_Price {
            get {
                return ResourceManager.GetString("Common.Store.Price", resourceCulture);
            }
        }
        
        public static string Common_Store_PriceUsd {
            get {
                return ResourceManager.GetString("Common.Store.PriceUsd", resourceCulture);
            }
        }
    }
}
