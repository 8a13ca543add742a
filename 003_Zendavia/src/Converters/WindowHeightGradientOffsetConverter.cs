/*
 * Computes a horizontal gradient offset as a fraction of window width, scaling a 610 by 1233
 * reference area to fit the bound width and height.
 */
using System.Globalization;

namespace Zendavia.Converters
{
    public class WindowHeightGradientOffsetConverter : IMultiValueConverter
    {
        public object? Convert(object?[]? values, Type targetType, object? parameter, CultureInfo culture)
        {

            double width = 610;
            double height = 1233;

            if (values is not null)
            {
                width = (double)values[0]!;
                height = (double)values[1]!;
            }

            // E.g. a 1220 by 1233 window gives scale 1 and a content end of 610, so the default
            // offset 0.5 yields 610 / 1220 * 0.5 = 0.25.
            var scale = Math.Min(width /  610, height / 1233);
            double offset = parameter is not null ? System.Convert.ToDouble(parameter) : 0.5;
            var currentScrollEndX = 610 * scale;
            var xOffset = currentScrollEndX / width * offset;

            return xOffset;
        }

        public object?[]? ConvertBack(object? value, Type[] targetType, object? paramter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
