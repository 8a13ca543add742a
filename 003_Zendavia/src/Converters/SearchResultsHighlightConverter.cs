/*
 * Splits a result string into up to three spans around the first case-insensitive match of the
 * query passed as parameter, giving the match a bold font family.
 */
using System.Globalization;

namespace Zendavia.Converters
{
    /// <summary>
    /// Used to highlight search query occurences within search results
    /// </summary>
    public class SearchResultsHighlightConverter : IValueConverter
    {
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            var original = value as string;
            var query = parameter as string;

            // Without a query the plain string is returned instead of a FormattedString, so the
            // bound target receives either type.
            if (original is null || string.IsNullOrEmpty(query)) return original;

            var formatted = new FormattedString();
            var idx = original.IndexOf(query, StringComparison.CurrentCultureIgnoreCase);
            if (idx < 0)
            {
                formatted.Spans.Add(new Span { Text = original });
                return formatted;
            }

            if (idx > 0)
                formatted.Spans.Add(new Span { Text = original.Substring(0, idx) });

            // Only the first match is bolded; e.g. "Space Race" with query "race" gives "Space ",
            // then bold "Race", and no tail span.
            formatted.Spans.Add(new Span { Text = original.Substring(idx, query.Length), FontFamily = "MontyBold" });

            if (idx + query.Length < original.Length)
                formatted.Spans.Add(new Span { Text = original.Substring(idx + query.Length) });

            return formatted;
        }

        public object ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
