/*
 * Store game list filters: featured, all, on sale or wishlist; Featured is the default zero value.
 */
namespace Zendavia.Enums.Users;

public enum StoreGamesFilter
{
    Featured,
    All,
    Sale,
    Wishlist
}
