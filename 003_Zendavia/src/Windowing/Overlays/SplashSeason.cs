/*
 * Lists the splash screen themes: a default and three seasonal variants.
 */
namespace Zendavia.Windowing.Overlays;

public enum SplashSeason
{
    Default,
    Halloween,
    Autumn,
    Thanksgiving
}
