// Stand-in for CommunityToolkit.Maui.Converters.IsNotNullConverter (the package is not served here).
using System.Globalization;

namespace CommunityToolkit.Maui.Converters;

/// <summary>true when the value is not null.</summary>
public class IsNotNullConverter : BaseConverterOneWay
{
	public override object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
		=> value is not null;
}
