/*
 * Compares the first two bound values with object.Equals, so nulls and boxed values compare by
 * value; extra values are ignored, and fewer than two give false.
 */
using System.Globalization;

namespace Zendavia.Converters
{
    public class MultiValueEqualityConverter : IMultiValueConverter
    {
        public object? Convert(object?[]? values, Type targetType, object? parameter, CultureInfo culture)
        {
            if (values == null || values.Length < 2)
                return false;

            return Equals(values[0], values[1]);
        }

        public object[]? ConvertBack(object? value, Type[] targetTypes, object? parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
