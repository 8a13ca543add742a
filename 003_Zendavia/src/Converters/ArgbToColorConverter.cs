/*
 * Turns a packed 32-bit ARGB integer from a binding into a MAUI Color, falling back to transparent
 * for any other value; one-way only.
 */
using Microsoft.Maui.Graphics;
using System.Globalization;

namespace Zendavia.Converters
{
    internal class ArgbToColorConverter : IValueConverter
    {
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            if (value is int argb)
            {
                // The unchecked cast keeps the bit pattern, so -1 becomes 0xFFFFFFFF, which is
                // opaque white.
                return Color.FromUint((uint)argb);
            }

            return Colors.Transparent;
        }

        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
