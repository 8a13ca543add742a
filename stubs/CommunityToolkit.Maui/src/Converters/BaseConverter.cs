// Stand-in for CommunityToolkit.Maui.Converters' converter base (the package is not served here).
using System.Globalization;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace CommunityToolkit.Maui.Converters;

/// <summary>
/// A value converter that is also its own markup extension, so XAML can write
/// <c>Converter={toolkit:InvertedBoolConverter}</c> as well as declaring it as a resource.
/// </summary>
[AcceptEmptyServiceProvider]
public abstract class BaseConverterOneWay : BindableObject, IValueConverter, IMarkupExtension<IValueConverter>
{
	public abstract object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture);

	public virtual object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
		=> throw new NotSupportedException($"{GetType().Name} converts one way only.");

	public IValueConverter ProvideValue(IServiceProvider serviceProvider) => this;

	object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider) => this;
}
