/*
 * A content view that carries sizing settings for the handler in ViewboxPresenterHandler: a base
 * size, an enforced size, an upscale switch, a stretch mode and a scale factor. Every setting
 * except the adaptive flag is a two-way bindable property. The handler reads these settings to
 * size the hosted content, and it writes the enforced size back.
 */
namespace Zendavia.Controls;

public sealed class ViewboxPresenter : ContentView
{
    public static readonly BindableProperty BaseWidthProperty =
        BindableProperty.Create(nameof(BaseWidth), typeof(double), typeof(ViewboxPresenter), 1280d, BindingMode.TwoWay);

    public static readonly BindableProperty BaseHeightProperty =
        BindableProperty.Create(nameof(BaseHeight), typeof(double), typeof(ViewboxPresenter), 688d, BindingMode.TwoWay);

    /// <summary>
    /// The handler overwrites EnforcedWidth and EnforcedHeight on each adaptive pass. They take the
    /// base size when ExpandBaseWidthForUltraWide is false, and the expanded size when it is true.
    /// </summary>
    public static readonly BindableProperty EnforcedWidthProperty =
        BindableProperty.Create(nameof(EnforcedWidth), typeof(double), typeof(ViewboxPresenter), 1920d, BindingMode.TwoWay);

    public static readonly BindableProperty EnforcedHeightProperty =
        BindableProperty.Create(nameof(EnforcedHeight), typeof(double), typeof(ViewboxPresenter), 1080d, BindingMode.TwoWay);

    /// <summary>
    /// When false, the handler sets the native Viewbox to DownOnly, so content is only ever shrunk
    /// to fit.
    /// </summary>
    public static readonly BindableProperty AllowUpscaleProperty =
        BindableProperty.Create(nameof(AllowUpscale), typeof(bool), typeof(ViewboxPresenter), false, BindingMode.TwoWay);

    public static readonly BindableProperty StretchProperty =
        BindableProperty.Create(nameof(Stretch), typeof(ViewboxStretch), typeof(ViewboxPresenter), ViewboxStretch.Uniform, BindingMode.TwoWay);

    /// <summary>
    /// Coercion keeps the factor finite and in (0, 10]. For example, 25 becomes 10, while -2, 0 and
    /// NaN all become 1. The handler applies the same rule again in ClampScale.
    /// </summary>
    public static readonly BindableProperty ScaleFactorProperty =
        BindableProperty.Create(
            nameof(ScaleFactor), typeof(double), typeof(ViewboxPresenter), 1d, BindingMode.TwoWay,
            coerceValue: (_, v) => v is double d && double.IsFinite(d) && d > 0 ? Math.Min(d, 10d) : 1d);

    /// <summary>
    /// Host-managed adaptive expansion. When true, the handler expands the base size to
    /// match the real container aspect and writes the result to EnforcedWidth/EnforcedHeight.
    /// Not a bindable property.
    /// </summary>
    public bool ExpandBaseWidthForUltraWide { get; set; }

    public double BaseWidth { get => (double)GetValue(BaseWidthProperty); set => SetValue(BaseWidthProperty, value); }
    public double BaseHeight { get => (double)GetValue(BaseHeightProperty); set => SetValue(BaseHeightProperty, value); }
    public double EnforcedWidth { get => (double)GetValue(EnforcedWidthProperty); set => SetValue(EnforcedWidthProperty, value); }
    public double EnforcedHeight { get => (double)GetValue(EnforcedHeightProperty); set => SetValue(EnforcedHeightProperty, value); }
    public bool AllowUpscale { get => (bool)GetValue(AllowUpscaleProperty); set => SetValue(AllowUpscaleProperty, value); }
    public ViewboxStretch Stretch { get => (ViewboxStretch)GetValue(StretchProperty); set => SetValue(StretchProperty, value); }
    public double ScaleFactor { get => (double)GetValue(ScaleFactorProperty); set => SetValue(ScaleFactorProperty, value); }
}
