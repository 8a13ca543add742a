/*
 * Lowercase strings for four product history actions: clicked, launched, bought and downloaded.
 */
namespace Zendavia.Shared.Constants;

public static class ProductHistoryActionTypes
{
    public const string Clicked = "clicked";
    public const string Launched = "launched";
    public const string Bought = "bought";
    public const string Downloaded = "downloaded";
}
