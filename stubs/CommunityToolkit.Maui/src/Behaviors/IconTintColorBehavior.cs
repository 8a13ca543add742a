// Stand-in for CommunityToolkit.Maui.Behaviors.IconTintColorBehavior (the package is not served here).
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace CommunityToolkit.Maui.Behaviors;

/// <summary>
/// Holds the colour an image's icon is tinted with. Tinting the pixels is the platform's work; the
/// headless host here draws none, so the colour is only kept.
/// </summary>
public class IconTintColorBehavior : Behavior<View>
{
	public static readonly BindableProperty TintColorProperty = BindableProperty.Create(
		nameof(TintColor), typeof(Color), typeof(IconTintColorBehavior), null);

	public Color? TintColor
	{
		get => (Color?)GetValue(TintColorProperty);
		set => SetValue(TintColorProperty, value);
	}
}
