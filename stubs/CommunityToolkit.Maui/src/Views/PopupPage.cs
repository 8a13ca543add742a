// Stand-in for the page CommunityToolkit.Maui shows a popup on (the package is not served here).
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;

namespace CommunityToolkit.Maui.Views;

/// <summary>
/// The modal page a popup is shown on: a see-through backdrop whose tap dismisses the popup when it
/// allows that, with the popup in its middle, inside the options' shape if any.
/// </summary>
sealed class PopupPage : ContentPage
{
	public PopupPage(Popup popup, PopupOptions options)
	{
		Popup = popup;
		BackgroundColor = Colors.Transparent;
		Title = popup.GetType().Name;

		View body = popup;
		if (options.Shape is { } shape)
			body = _border = new Border { StrokeShape = shape, Content = popup, HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center };
		else
		{
			popup.HorizontalOptions = LayoutOptions.Center;
			popup.VerticalOptions = LayoutOptions.Center;
		}

		var backdrop = new Grid { BackgroundColor = Colors.Transparent };
		SemanticProperties.SetDescription(backdrop, "Outside the popup");
		var tap = new TapGestureRecognizer();
		tap.Tapped += async (_, _) => await popup.DismissByTappingOutsideAsync();
		backdrop.GestureRecognizers.Add(tap);

		Content = new Grid { Children = { backdrop, body } };
	}

	readonly Border? _border;

	public Popup Popup { get; }

	/// <summary>Takes the popup off this page, so that it can be shown again.</summary>
	public void Release()
	{
		if (_border is not null)
			_border.Content = null;
		Content = null;
	}

	protected override bool OnBackButtonPressed()
	{
		_ = Popup.DismissByTappingOutsideAsync();
		return true;
	}
}
