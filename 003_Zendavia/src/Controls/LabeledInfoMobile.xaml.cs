/*
 * A content view whose label text, value text, alignment and extra view are kept as bindable
 * properties, so each can be set from XAML or through data binding; every accessor simply reads or
 * writes its property's stored value.
 */
namespace Zendavia.Controls;

public partial class LabeledInfoMobile : ContentView
{
	public static readonly BindableProperty LabelProperty =
				BindableProperty.Create(nameof(Label), typeof(string), typeof(LabeledInfo));

	public static readonly BindableProperty ValueProperty =
				BindableProperty.Create(nameof(Value), typeof(string), typeof(LabeledInfo));

	/// <summary>
	/// If TextAlign is never set, it falls back to LayoutOptions.Start.
	/// </summary>
	public static readonly BindableProperty TextAlignProperty =
	BindableProperty.Create(nameof(TextAlign), typeof(LayoutOptions), typeof(LabeledInfo), defaultValue: LayoutOptions.Start);

	/// <summary>
	/// Adornment has no default, so it stays null until a view is assigned.
	/// </summary>
	public static readonly BindableProperty AdornmentProperty =
	BindableProperty.Create(nameof(Adornment), typeof(View), typeof(LabeledInfo));

	public LabeledInfoMobile()
	{
		// This builds the view's XAML-defined content.
		InitializeComponent();
	}

	public string Label
	{
		get => (string)GetValue(LabelProperty);
		set => SetValue(LabelProperty, value);
	}

	public string Value
	{
		get => (string)GetValue(ValueProperty);
		set => SetValue(ValueProperty, value);
	}

	public LayoutOptions TextAlign
	{
		get => (LayoutOptions)GetValue(TextAlignProperty);
		set => SetValue(TextAlignProperty, value);
	}

	public View Adornment
	{
		get => (View)GetValue(AdornmentProperty);
		set => SetValue(AdornmentProperty, value);
	}
}
