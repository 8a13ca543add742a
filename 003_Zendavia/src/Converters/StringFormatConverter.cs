/*
 * Combines multi-binding values into one string: a string parameter is used as a composite format
 * with the values as its arguments; otherwise the values are joined with spaces.
 */
using System.Globalization;

namespace Zendavia.Converters
{
    public class StringFormatConverter : IMultiValueConverter
    {
        public object? Convert(object?[]? values, Type targetType, object? parameter, CultureInfo culture)
        {
            if (parameter is string formatString)
            {
                return string.Format(formatString, values);
            }
            return string.Join(" ", values);
        }

        public object[]? ConvertBack(object? value, Type[] targetTypes, object? parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
