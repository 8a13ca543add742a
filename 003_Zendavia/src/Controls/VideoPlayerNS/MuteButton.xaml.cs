/*
 * A mute toggle button whose press flips a bindable muted flag, plus a bindable size from which a
 * smaller icon size is derived and kept notified for bindings.
 */
namespace Zendavia.Controls.VideoPlayerNS;

public partial class MuteButton : ContentButton {
    public static readonly BindableProperty IsMutedProperty = BindableProperty.Create(
        nameof(IsMuted),
        typeof(bool),
        typeof(MuteButton),
        defaultValue: false,
        defaultBindingMode: BindingMode.TwoWay);

    public MuteButton() {
        InitializeComponent();

        // Each press inverts the flag; with the default two-way binding mode, the new value also
        // flows back to a bound source.
        Command = new Command(() => {
            IsMuted = !IsMuted;
        });
    }

    public bool IsMuted { get => (bool)GetValue(IsMutedProperty); set => SetValue(IsMutedProperty, value); }

    public static readonly BindableProperty SizeProperty = BindableProperty.Create(
        nameof(Size),
        typeof(double),
        typeof(MuteButton),
        defaultValue: 30.0,
        defaultBindingMode: BindingMode.OneWay,
        validateValue: IsValidSize,
        propertyChanged: OnSizeChanged);
    public double Size {
        get => (double)GetValue(SizeProperty);
        set => SetValue(SizeProperty, value);
    }

    /// <summary>
    /// Plain computed property with no backing store, so it relies on OnSizeChanged for
    /// notifications; the default size 30 gives 24.
    /// </summary>
    public double IconSize => this.Size - 6;

    /// <summary>
    /// Only positive doubles pass, so zero or negative sizes are refused by the property system.
    /// </summary>
    private static bool IsValidSize(BindableObject view, object value) => value is double d && d > 0;

    /// <summary>
    /// Raises IconSize's change notification whenever Size changes, so bindings to the icon re-read
    /// it.
    /// </summary>
    private static void OnSizeChanged(BindableObject bindable, object oldValue, object newValue) {
        if (bindable is MuteButton muteButton)
            muteButton.OnPropertyChanged(nameof(IconSize));
    }
}
