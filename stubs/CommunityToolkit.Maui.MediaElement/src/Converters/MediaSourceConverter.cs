// Stand-in for CommunityToolkit.Maui.MediaElement's MediaSourceConverter (the package is not served here).
using System.ComponentModel;
using System.Globalization;
using CommunityToolkit.Maui.Views;

namespace CommunityToolkit.Maui.MediaElement.Converters;

/// <summary>Turns a string (from XAML or a binding) into a <see cref="MediaSource"/>.</summary>
public class MediaSourceConverter : TypeConverter
{
	public override bool CanConvertFrom(ITypeDescriptorContext? context, Type sourceType) => sourceType == typeof(string);

	public override object? ConvertFrom(ITypeDescriptorContext? context, CultureInfo? culture, object value)
		=> value is string s ? (MediaSource?)s : throw new NotSupportedException($"Cannot convert {value.GetType()} to MediaSource.");
}
