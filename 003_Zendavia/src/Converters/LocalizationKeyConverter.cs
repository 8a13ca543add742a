using Zendavia.Resources.Strings;
using Zendavia.Utilities;
using System.Globalization;

namespace Zendavia.Converters
{
    /// <summary>
    /// Converts a Value (string) which is the key of a string inside Strings.resx and exposed by Strings.Designer.cs resource manager into its content string.
    /// </summary>
    public class LocalizationKeyConverter : IValueConverter
    {
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            // A null or blank key gives an empty string. A key missing from the resources is
            // returned unchanged.
            var key = value as string;
            if (key is null || string.IsNullOrWhiteSpace(key))
                return string.Empty;

            // AppCulture.Current is used instead of the binding culture.
            return Strings.ResourceManager.GetString(key, AppCulture.Current) ?? key;
        }

        public object ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
