/*
 * A .NET MAUI ContentView that exposes six bindable properties: an item, a click command, a
 * primary color, a width, a height and a margin. Each CLR property only reads or writes its
 * BindableProperty through GetValue and SetValue, so bindings, styles and direct assignment all
 * share one stored value.
 */
namespace Zendavia.Controls;

public partial class CustomImageFlyout : ContentView
{
    public CustomImageFlyout()
    {
        // Builds the visual tree from the paired XAML; any child elements declared there are not
        // available until this has run.
        InitializeComponent();
    }

    /// <summary>
    /// The default is null, so anything that reads Item must handle there being no item yet.
    /// </summary>
    public static readonly BindableProperty ItemProperty =
        BindableProperty.Create(nameof(Item), typeof(SolrelioFlyoutItem), typeof(CustomImageFlyout), null,
            BindingMode.OneWay);

    public static readonly BindableProperty ClickedCommandProperty =
        BindableProperty.Create(nameof(ClickedCommand), typeof(System.Windows.Input.ICommand), typeof(CustomImageFlyout), null,
            BindingMode.OneWay);

    /// <summary>
    /// Transparent is the default, so the color shows no tint until a caller sets one.
    /// </summary>
    public static readonly BindableProperty PrimaryColorProperty =
        BindableProperty.Create(nameof(PrimaryColor), typeof(Color), typeof(CustomImageFlyout), Colors.Transparent,
            BindingMode.OneWay);

    /// <summary>
    /// Width and height each default to 24 device-independent units, giving a square until
    /// overridden.
    /// </summary>
    public static readonly BindableProperty FlyoutWidthProperty =
        BindableProperty.Create(nameof(FlyoutWidth), typeof(double), typeof(CustomImageFlyout), 24d, BindingMode.OneWay);

    public static readonly BindableProperty FlyoutHeightProperty =
        BindableProperty.Create(nameof(FlyoutHeight), typeof(double), typeof(CustomImageFlyout), 24d, BindingMode.OneWay);

    /// <summary>
    /// The default margin is zero on all four sides.
    /// </summary>
    public static readonly BindableProperty FlyoutMarginProperty =
        BindableProperty.Create(nameof(FlyoutMargin), typeof(Thickness), typeof(CustomImageFlyout), new Thickness(0),
            BindingMode.OneWay);

    public SolrelioFlyoutItem Item
    {
        get { return (SolrelioFlyoutItem)GetValue(ItemProperty); }
        set { SetValue(ItemProperty, value); }
    }

    public System.Windows.Input.ICommand ClickedCommand
    {
        get { return (System.Windows.Input.ICommand)GetValue(ClickedCommandProperty); }
        set { SetValue(ClickedCommandProperty, value); }
    }

    public Color PrimaryColor
    {
        get { return (Color)GetValue(PrimaryColorProperty); }
        set { SetValue(PrimaryColorProperty, value); }
    }

    public double FlyoutWidth
    {
        get { return (double)GetValue(FlyoutWidthProperty); }
        set { SetValue(FlyoutWidthProperty, value); }
    }

    public double FlyoutHeight
    {
        get { return (double)GetValue(FlyoutHeightProperty); }
        set { SetValue(FlyoutHeightProperty, value); }
    }

    public Thickness FlyoutMargin
    {
        get { return (Thickness)GetValue(FlyoutMarginProperty); }
        set { SetValue(FlyoutMarginProperty, value); }
    }
}
