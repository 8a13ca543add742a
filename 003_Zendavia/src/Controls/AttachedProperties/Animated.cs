/*
 * Lets XAML set RotationX or Opacity on any element through attached properties whose change
 * callbacks tween the element's real property to the new value with a cubic ease-out instead of
 * jumping. The setter stores the value, and the callback aborts the running animation of the same
 * kind before starting a new one.
 */
using Microsoft.Maui.Controls;

namespace Zendavia.Controls.AttachedProperties;

/// <summary>
/// Attached property for animating rotation. 
/// Can be used in XAML to apply animated rotation to any element.
/// </summary>
public static class Animated
{
    public static readonly BindableProperty RotationXProperty =
        BindableProperty.CreateAttached(
            "RotationX",
            typeof(double),
            typeof(Animated),
            0.0,
            propertyChanged: OnRotationChanged);

    public static double GetRotationX(BindableObject obj)
    {
        return (double)obj.GetValue(RotationXProperty);
    }

    public static void SetRotationX(BindableObject obj, double value)
    {
        obj.SetValue(RotationXProperty, value);
    }

    private static void OnRotationChanged(BindableObject bindable, object oldValue, object newValue)
    {
        // On bindables that are not VisualElements the value is stored but nothing animates.
        if (bindable is not VisualElement ve)
            return;

        var newRotation = (double)newValue;
        // Starts from the element's live RotationX rather than oldValue, so a change made
        // mid-animation continues from where the element visibly is.
        var oldRotation = ve.RotationX;

        // Stop any ongoing animation
        ve.AbortAnimation("AnimatedRotation");

        // Create new animation
        var animation = new Animation(v => ve.RotationX = v, oldRotation, newRotation, Easing.CubicOut);
        // Rotation and opacity use distinct animation names, so neither aborts the other.
        animation.Commit(ve, "AnimatedRotation");
    }

    public readonly static BindableProperty OpacityProperty =
        BindableProperty.CreateAttached(
            "Opacity",
            typeof(double),
            typeof(Animated),
            1.0,
            propertyChanged: OnOpacityChanged);

    public static double GetOpacity(BindableObject obj)
    {
        return (double)obj.GetValue(OpacityProperty);
    }

    public static void SetOpacity(BindableObject obj, double value)
    {
        obj.SetValue(OpacityProperty, value);
    }

    private static void OnOpacityChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is not VisualElement ve)
            return;

        var newOpacity = (double)newValue;
        var oldOpacity = ve.Opacity;

        // Stop any ongoing opacity animation
        ve.AbortAnimation("Animated.Opacity");

        // Clamp
        newOpacity = Math.Max(0, Math.Min(1, newOpacity));

        // Only the target is clamped: setting 1.5 animates Opacity to 1 while the attached value
        // stays 1.5.
        var animation = new Animation(v => ve.Opacity = v, oldOpacity, newOpacity, Easing.CubicOut);
        animation.Commit(ve, "Animated.Opacity");
    }
}
