/*
 * Text-color companion to the fallback profile color: a long user id picks a FallbackText theme
 * key by modulo, five keys for skin "kai" and seven otherwise, matching the background converter's
 * index for the same id. When the Shell view model or its skin is missing, no lookup happens and
 * white is returned, as it is for non-long values or missing resources.
 */
using Zendavia.Centers;
using Zendavia.ShellViewModels;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using System.Globalization;

namespace Zendavia.Converters
{
    public class FallbackProfileTextColorConverter : IValueConverter
    {
        private static readonly string[] ZendaviaColorKeys =
        [
            "FallbackText1",
            "FallbackText2",
            "FallbackText3",
            "FallbackText4",
            "FallbackText5"
        ];

        private static readonly string[] OtherColorKeys =
        [
            "FallbackText1",
            "FallbackText2",
            "FallbackText3",
            "FallbackText4",
            "FallbackText5",
            "FallbackText6",
            "FallbackText7"
        ];

        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            if (value is long userId)
            {
                var ctx = Shell.Current?.BindingContext as GamerShellViewModel;
                if (ctx != null && ctx.Skin != null)
                {
                    var fallbackColorKeys = ctx.Skin.Name == "kai" ? ZendaviaColorKeys : OtherColorKeys;

                    // E.g. id 7 under skin kai gives 7 % 5 = 2, which selects key FallbackText3.
                    long colorKeyIndex = userId % fallbackColorKeys.Length;
                    if (AppearanceCenter.TryGetThemeResource(fallbackColorKeys[colorKeyIndex], out var colorVal))
                    {
                        return colorVal;
                    }
                }
            }

            return Colors.White;
        }

        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
