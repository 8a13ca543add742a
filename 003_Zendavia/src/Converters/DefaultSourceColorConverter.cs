/*
 * Picks a color from a boolean binding: the theme's Primary resource when the value is true,
 * otherwise white or black, depending on the converter parameter.
 */
using Zendavia.Centers;
using Microsoft.Maui.Graphics;
using System.Globalization;

namespace Zendavia.Converters
{
    public class DefaultSourceColorConverter : IValueConverter
    {
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            bool enabled = false;
            if (value is bool b)
            {
                enabled = b;
            }

            // Null, non-bool or false values, a missing Primary key or a non-Color resource all
            // fall through; only the exact string parameter "White" gives white, and anything else
            // gives black.
            if (enabled && AppearanceCenter.TryGetThemeResource("Primary", out var primaryColor))
            {
                if (primaryColor is Color primaryColorVal)
                {
                    return primaryColorVal;
                }
            }

            return parameter is "White" ? Colors.White : Colors.Black;
        }

        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
