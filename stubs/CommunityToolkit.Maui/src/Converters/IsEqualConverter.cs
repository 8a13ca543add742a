// Stand-in for CommunityToolkit.Maui.Converters.IsEqualConverter (the package is not served here).
using System.Globalization;

namespace CommunityToolkit.Maui.Converters;

/// <summary>true when the value equals the converter parameter.</summary>
public class IsEqualConverter : BaseConverterOneWay
{
	public override object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
		=> Equals(value, parameter);
}
