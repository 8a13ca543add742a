// Stand-in for CommunityToolkit.Maui.Converters.InvertedBoolConverter (the package is not served here).
using System.Globalization;

namespace CommunityToolkit.Maui.Converters;

/// <summary>true becomes false and false becomes true, both ways.</summary>
public class InvertedBoolConverter : BaseConverterOneWay
{
	public override object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
		=> value is bool b ? !b : throw new ArgumentException("Value must be a bool.", nameof(value));

	public override object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
		=> Convert(value, targetType, parameter, culture);
}
