namespace Zendavia.Resources.Strings;

public partial class Strings {
    public static string UserPages_Wishlist_Wishlist {
        get {
            return ResourceManager.GetString("UserPages.Wishlist.Wishlist", resourceCulture);
        }
    }
    public static string UserPages_Wishlist_Wishlisted {
        get {
            return ResourceManager.GetString("UserPages.Wishlist.Wishlisted", resourceCulture);
        }
    }
    public static string UserPages_Wishlist_WishlistEmpty {
        get {
            return ResourceManager.GetString("UserPages.Wishlist.WishlistEmpty", resourceCulture);
        }
    }
    public static string Home_PageInformation_Title {
        get {
            return ResourceManager.GetString("Home.PageInformation.Title", resourceCulture);
        }
    }
    public static string Home_PageInformation_HelpText {
        get {
            return ResourceManager.GetString("Home.PageInformation.HelpText", resourceCulture);
        }
    }
    public static string Pages_Admins_GameFiltersPage_Filter_Header {
        get {
            return ResourceManager.GetString("Pages.Admins.GameFiltersPage.Filter.Header", resourceCulture);
        }
    }
}
