/*
 * Derives a Point from a bound width, using fixed offsets chosen by the parameter; non-double
 * widths give (0, 0).
 */
using Microsoft.Maui.Graphics;
using System.Globalization;

namespace Zendavia.Converters
{
    public class FlyoutWidthConverter : IValueConverter
    {
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            if (value is double width)
            {
                // A width of 300 gives (300, 42) with "Offset", and (288, 50) otherwise.
                return parameter?.ToString() == "Offset" ? new Point(width, 42) : new Point(width - 12, 50);
            }

            return new Point(0, 0);
        }

        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
