/*
 * Builds tooltip text by putting the parameter's text and a space before the bound body text; a
 * blank parameter returns the body alone.
 */
using Microsoft.Maui.Controls;
using System.Globalization;

namespace Zendavia.Converters
{
    public class TextPairToToolTipConverter : IValueConverter
    {
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            // Null inputs become empty strings, so a null body with rating "PG" yields "PG ".
            string bodyText = value?.ToString() ?? string.Empty;
            string ratingText = parameter?.ToString() ?? string.Empty;

            if (string.IsNullOrWhiteSpace(ratingText))
                return bodyText;

            return ratingText + " " + bodyText;
        }

        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
