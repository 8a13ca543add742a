/*
 * Attached properties that give a MAUI view a WinUI acrylic background, tinted with BlurTintColor,
 * while IsBlurEnabled is true. Changing either property hooks the view's HandlerChanged and Loaded
 * events, and applies the blur at once if a native element already exists. The events reapply it
 * when the native element appears later. Only native Control, Panel and Border elements are
 * touched.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Platform;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Color = Microsoft.Maui.Graphics.Color;
using Brush = Microsoft.UI.Xaml.Media.Brush;
using Border = Microsoft.UI.Xaml.Controls.Border;

namespace Zendavia.Controls.AttachedProperties;

public static class BlurEffect
{
    /// <summary>
    /// Fixed acrylic settings shared by every blurred view: tint opacity 0.5 and tint luminosity
    /// opacity 0.4.
    /// </summary>
    private static double TINT_OPACITY = 0.5;
    private static double TINT_LUMINOSITY_OPACITY = 0.4;

    public static readonly BindableProperty IsBlurEnabledProperty =
        BindableProperty.CreateAttached(
            "IsBlurEnabled",
            typeof(bool),
            typeof(BlurEffect),
            false,
            BindingMode.OneWay,
            propertyChanged: OnBlurPropertyChanged);

    public static bool GetIsBlurEnabled(BindableObject bindable)
    {
        return (bool)bindable.GetValue(IsBlurEnabledProperty);
    }

    public static void SetIsBlurEnabled(BindableObject bindable, bool value)
    {
        bindable.SetValue(IsBlurEnabledProperty, value);
    }

    /// <summary>
    /// The default tint is DimGray, so a view with only IsBlurEnabled set still gets a tinted
    /// brush.
    /// </summary>
    public static readonly BindableProperty BlurTintColorProperty =
        BindableProperty.CreateAttached(
            "BlurTintColor",
            typeof(Color),
            typeof(BlurEffect),
            Colors.DimGray,
            BindingMode.OneWay,
            propertyChanged: OnBlurPropertyChanged);

    public static Color GetBlurTintColor(BindableObject bindable)
    {
        return (Color)bindable.GetValue(BlurTintColorProperty);
    }

    public static void SetBlurTintColor(BindableObject bindable, Color value)
    {
        bindable.SetValue(BlurTintColorProperty, value);
    }

    // ========================================
    // CORE LOGIC
    // ========================================

    private static void OnBlurPropertyChanged(BindableObject bindable, object _oldValue, object _newValue)
    {
        var view = bindable as View;
        if (view == null)
            return;

        // Removing before adding keeps one subscription per view, even though both attached
        // properties, and each later change, run this method.
        view.HandlerChanged -= OnViewHandlerChanged;
        view.HandlerChanged += OnViewHandlerChanged;
        view.Loaded -= OnLoaded;
        view.Loaded += OnLoaded;

        if (view.Handler?.PlatformView is FrameworkElement element)
            ApplyBlur(view, element);
    }

    private static void OnViewHandlerChanged(object sender, EventArgs e)
    {
        if (sender is View view && view.Handler?.PlatformView is FrameworkElement element)
            ApplyBlur(view, element);
    }

    private static void OnLoaded(object sender, EventArgs e)
    {
        if (sender is View view && view.Handler?.PlatformView is FrameworkElement element)
            ApplyBlur(view, element);
    }

    /// <summary>
    /// Reads both attached values from the MAUI view and writes the native background. It can run
    /// any number of times, from any of the three entry points, with the same outcome.
    /// </summary>
    private static void ApplyBlur(BindableObject bindable, FrameworkElement element)
    {
        var isEnabled = GetIsBlurEnabled(bindable);

        // Elements without a Background property are skipped before any brush is created.
        if (!HasBackgroundProperty(element))
            return;

        var tintColor = GetBlurTintColor(bindable);

        // Disabling sets the background to null rather than restoring an earlier one, so any
        // background the element had before is lost.
        if (!isEnabled)
        {
            SetElementBackground(element, null);
            return;
        }

        // The fallback color is shown in place of the acrylic effect when acrylic cannot be
        // rendered.
        var brush = new AcrylicBrush
        {
            TintColor = tintColor.ToWindowsColor(),
            TintOpacity = TINT_OPACITY,
            FallbackColor = Color.FromArgb("#1b1b1d").ToWindowsColor(),
            TintLuminosityOpacity = TINT_LUMINOSITY_OPACITY
        };

        SetElementBackground(element, brush);
    }

    private static bool HasBackgroundProperty(FrameworkElement element)
    {
        return element is Control
               || element is Panel
               || element is Border;
    }

    // Uses pattern matching.
    // No Reflection → Safe.
    // Single Responsibility → Clean.
    private static void SetElementBackground(FrameworkElement element, Brush? background)
    {
        switch (element)
        {
            case Control control:
                control.Background = background;
                break;

            case Panel panel:
                panel.Background = background;
                break;

            case Border border:
                border.Background = background;
                break;

            default:
                // Defensive fallback: no background support
                break;
        }
    }
}
