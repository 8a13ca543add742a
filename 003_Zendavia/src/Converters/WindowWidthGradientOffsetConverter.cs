/*
 * Maps a fraction of a 1280-wide centered column onto the bound window width, giving a gradient
 * offset clamped to the range 0 to 1.
 */
using System.Globalization;

namespace Zendavia.Converters
{
    public class WindowWidthGradientOffsetConverter : IValueConverter
    {

        public object? Convert(object? value, Type targetType, object? parameter, System.Globalization.CultureInfo culture)
        {
            double width = 1280;

            if (value is not null)
                width = (double)value;

            var offset = parameter is not null ? System.Convert.ToDouble(parameter) : 0.5;

            var screenGutter = Math.Max(0, (width - 1280) / 2);
            // E.g. width 1920 gives a 320 gutter, and offset 0.5 yields (640 + 320) / 1920 = 0.5.
            var result = ((offset * 1280) + screenGutter) / width;
            return Math.Clamp(result, 0, 1);
        }

        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
