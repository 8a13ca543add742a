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
}
