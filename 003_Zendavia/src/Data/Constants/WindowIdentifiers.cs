/*
 * Window identifiers as long constants, each negated with * -1, so the app windows take -1 through
 * -6 and the named service entries take -1000 through -1007, and the two groups never overlap.
 */
namespace Zendavia.Data.Constants;

public static class WindowIdentifiers
{
    public const long Main = 1 * -1;
    public const long Friends = 2 * -1;
    public const long Kollection = 3 * -1;
    public const long ZendaviaWebView = 4 * -1;
    public const long Registration = 5 * -1;
    public const long Deletion = 6 * -1;

    public const long GreenManGaming = 1000 * -1;
    public const long GeForceNOW = 1001 * -1;
    public const long Neopets = 1002 * -1;
    public const long Selvitix = 1003 * -1;
    public const long Ixtelin = 1004 * -1;
    public const long Xbox = 1005 * -1;
    public const long AmazonLuna = 1006 * -1;
    public const long ZendaviaLaunchCard = 1007 * -1;
}
