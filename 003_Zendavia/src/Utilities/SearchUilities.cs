/*
 * Holds two public integer constants, 800 and 700, for search code.
 */
namespace Zendavia.Utilities;

public static class SearchUilities
{
    public const int SearchDelay = 800;
    public const int SearchBuffer = 700;
}
