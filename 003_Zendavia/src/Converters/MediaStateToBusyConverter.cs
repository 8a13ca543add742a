/*
 * Maps a MediaElementState to a busy flag that is true only while opening or buffering; every
 * other state and any non-state value give false; one-way only.
 */
using CommunityToolkit.Maui.Core;
using System.Globalization;

namespace Zendavia.Converters
{
    public class MediaStateToBusyConverter : IValueConverter
    {
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            if (value is not MediaElementState state)
                return false;

            return state is MediaElementState.Buffering or MediaElementState.Opening;
        }

        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
