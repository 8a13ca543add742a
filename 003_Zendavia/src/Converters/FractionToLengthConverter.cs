using Microsoft.Maui;
using System.Globalization;

namespace Zendavia.Converters
{
    /// <summary>
    /// Given a fraction of a view's width (value), it returns a length which corresponds to said fraction of the view's width
    /// </summary>
    public class FractionToLengthConverter : IValueConverter
    {
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            // The parameter is parsed with invariant culture so "0.5" reads the same in every
            // locale. If it cannot be parsed, the fraction is 0.
            double fract = double.TryParse(parameter?.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out var f) ? f : 0;

            // The value is clamped to 0..1 before scaling. For example, 1.4 with parameter 200
            // gives 200.
            return value is double val ? Math.Clamp(val, 0, 1) * fract : 0;
        }

        public object ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
