using Microsoft.Maui.Layouts;
using System.Globalization;

namespace Zendavia.Converters
{
    /// <summary>
    /// Converts a boolean value to a FlexDirection ('true' meaning row, and 'false' meaning column)
    /// </summary>
    public class BooleanToFlexDirectionConverter : IValueConverter
    {
        /// <summary>
        /// Anything other than a bool, including null, gives Column.
        /// </summary>
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            if (value is bool f)
            {
                return f ? FlexDirection.Row : FlexDirection.Column;
            }
            return FlexDirection.Column;
        }

        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            // Anything other than Row, including a non-FlexDirection value, converts back to
            // false.
            if (value is FlexDirection f)
            {
                return f == FlexDirection.Row;
            }
            return false;
        }
    }
}
