/*
 * Maps a long user id to a theme fallback color that stays the same for that id. The current
 * Shell's view model supplies the skin: skin "kai" picks from five keys, any other skin from
 * seven, and with no view model or skin the five-key list is used. Non-long values and resources
 * that are not found end in black.
 */
using Zendavia.Centers;
using Zendavia.ShellViewModels;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using System.Globalization;

namespace Zendavia.Converters
{
    public class FallbackProfileColorConverter : IValueConverter
    {
        private static readonly string[] ZendaviaColorKeys =
        [
            "Fallback1",
            "Fallback2",
            "Fallback3",
            "Fallback4",
            "Fallback5",
        ];

        private static readonly string[] OtherColorKeys =
        [
            "Fallback1",
            "Fallback2",
            "Fallback3",
            "Fallback4",
            "Fallback5",
            "Fallback6",
            "Fallback7",
        ];

        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            if (value is long userId)
            {
                var ctx = Shell.Current?.BindingContext as GamerShellViewModel;
                if (ctx != null && ctx.Skin != null)
                {
                    // The two lists share their first five keys, so switching skins can move a
                    // user with a given id to a different color.
                    var fallbackColorKeys = ctx.Skin.Name == "kai" ? ZendaviaColorKeys : OtherColorKeys;

                    // E.g. id 12 under a non-kai skin gives 12 % 7 = 5, which selects key
                    // Fallback6.
                    long colorKeyIndex = userId % fallbackColorKeys.Length;
                    if (AppearanceCenter.TryGetThemeResource(fallbackColorKeys[colorKeyIndex], out var colorVal))
                    {
                        return colorVal;
                    }
                }
                else
                {
                    long colorKeyIndex = userId % ZendaviaColorKeys.Length;
                    if (AppearanceCenter.TryGetThemeResource(ZendaviaColorKeys[colorKeyIndex], out var colorVal))
                    {
                        return colorVal;
                    }
                }
            }

            return Colors.Black;
        }

        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
