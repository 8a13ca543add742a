/*
 * Multi-value converter that reduces all bound values to a single boolean; converting back to the
 * sources is not supported and throws.
 */
using System.Globalization;

namespace Zendavia.Converters
{
    /// <summary>
    /// Returns true when ALL input values are true
    /// </summary>
    public class AllTrueConverter : IMultiValueConverter
    {
        public object? Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Null or non-bool entries count as false, and an empty array yields true because All
            // holds vacuously.
            return values.All((v) => v is bool b && b);
        }

        public object[] ConvertBack(object? value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
