/*
 * Multi-value converter that yields true when at least one bound value is the boolean true; null
 * and non-bool entries are skipped, and an empty list yields false.
 */
using System.Globalization;

namespace Zendavia.Converters
{
    /// <summary>
    /// Returns true when ANY input value is true
    /// </summary>
    public class OrConverter : IMultiValueConverter
    {
        public object? Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            return values.Any(v => v is bool b && b);
        }

        public object[] ConvertBack(object? value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
