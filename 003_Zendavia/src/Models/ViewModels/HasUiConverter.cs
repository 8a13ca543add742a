using System.Globalization;

namespace Zendavia.Models.ViewModels
{
    /// <summary>
    /// Returns true when there is something for the UI to show: a value that is set
    /// (UserContentPage's WebViewTemplate hides a section whose view model is missing).
    /// </summary>
    public class HasUiConverter : IValueConverter
    {
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            return value is not null;
        }

        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
