/*
 * A content view that exposes label text, value text, a horizontal layout option and an optional
 * extra view as bindable properties, so XAML can bind and style them.
 */
namespace Zendavia.Controls;

public partial class LabeledInfo : ContentView
{
    /// <summary>
    /// Label and Value have no default, so both read as null until set or bound.
    /// </summary>
    public static readonly BindableProperty LabelProperty    = BindableProperty.Create(nameof(Label), typeof(string), typeof(LabeledInfo));
    public static readonly BindableProperty ValueProperty    = BindableProperty.Create(nameof(Value), typeof(string), typeof(LabeledInfo));
    /// <summary>
    /// Unset alignment falls back to LayoutOptions.Start.
    /// </summary>
    public static readonly BindableProperty TextAlignProperty = BindableProperty.Create(nameof(TextAlign), typeof(LayoutOptions), typeof(LabeledInfo), LayoutOptions.Start);
    /// <summary>
    /// Adornment accepts any View and stays null when not supplied.
    /// </summary>
    public static readonly BindableProperty AdornmentProperty = BindableProperty.Create(nameof(Adornment), typeof(View), typeof(LabeledInfo));

    public LabeledInfo()
        => InitializeComponent();

    public string Label {
        get => (string)GetValue(LabelProperty);
        set => SetValue(LabelProperty, value);
    }

    public string Value
    {
        get => (string)GetValue(ValueProperty);
        set => SetValue(ValueProperty, value);
    }

    public LayoutOptions TextAlign {
        get => (LayoutOptions)GetValue(TextAlignProperty);
        set => SetValue(TextAlignProperty, value);
    }

    public View Adornment {
        get => (View)GetValue(AdornmentProperty);
        set => SetValue(AdornmentProperty, value);
    }

}
