/*
 * Tests whether a bound value equals CompareTo, which is itself a bindable property, so the
 * comparison target can be set or bound in XAML.
 */
using System.Globalization;

namespace Zendavia.Converters
{
    public class EqualityConverter<T> : BindableObject, IValueConverter
    {
        public static readonly BindableProperty CompareToProperty = BindableProperty.Create(nameof(CompareTo), typeof(T), typeof(EqualityConverter<T>));

        public T CompareTo
        {
            get => (T)GetValue(CompareToProperty);
            set => SetValue(CompareToProperty, value);
        }

        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            var item = (T?)value;
            // EqualityComparer<T>.Default decides, so T's own Equals or IEquatable rules apply;
            // ConvertBack simply yields null.
            return EqualityComparer<T>.Default.Equals(item, CompareTo);
        }

        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
