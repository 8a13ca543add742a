// Stand-in for CommunityToolkit.Maui.Views.Expander (the package is not served here).
using Microsoft.Maui.Controls;

namespace CommunityToolkit.Maui.Views;

/// <summary>
/// A header that is always shown and a content that is shown only while expanded; tapping the
/// header expands or collapses it.
/// </summary>
[ContentProperty(nameof(Content))]
public class Expander : ContentView
{
	public static readonly BindableProperty HeaderProperty = BindableProperty.Create(
		nameof(Header), typeof(View), typeof(Expander), null, propertyChanged: (b, _, n) => ((Expander)b)._header.Content = (View?)n);

	public static new readonly BindableProperty ContentProperty = BindableProperty.Create(
		nameof(Content), typeof(View), typeof(Expander), null, propertyChanged: (b, _, n) => ((Expander)b)._body.Content = (View?)n);

	public static readonly BindableProperty IsExpandedProperty = BindableProperty.Create(
		nameof(IsExpanded), typeof(bool), typeof(Expander), false, BindingMode.TwoWay,
		propertyChanged: (b, _, n) => ((Expander)b).OnIsExpandedChanged((bool)n));

	readonly ContentView _header = new();
	readonly ContentView _body = new() { IsVisible = false };

	public Expander()
	{
		var tap = new TapGestureRecognizer();
		tap.Tapped += (_, _) => IsExpanded = !IsExpanded;
		_header.GestureRecognizers.Add(tap);
		// The header always sits above the body in this stub, while the toolkit's Direction
		// property can also place it below.
		base.Content = new VerticalStackLayout { Children = { _header, _body } };
	}

	/// <summary>
	/// This stub passes a bool, while the toolkit passes ExpandedChangedEventArgs.
	/// </summary>
	public event EventHandler<bool>? ExpandedChanged;

	public View? Header
	{
		get => (View?)GetValue(HeaderProperty);
		set => SetValue(HeaderProperty, value);
	}

	public new View? Content
	{
		get => (View?)GetValue(ContentProperty);
		set => SetValue(ContentProperty, value);
	}

	public bool IsExpanded
	{
		get => (bool)GetValue(IsExpandedProperty);
		set => SetValue(IsExpandedProperty, value);
	}

	void OnIsExpandedChanged(bool isExpanded)
	{
		_body.IsVisible = isExpanded;
		ExpandedChanged?.Invoke(this, isExpanded);
	}
}
