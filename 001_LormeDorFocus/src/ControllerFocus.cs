/*
 * Defines an attached bool property that any bindable object can carry to mark controller focus,
 * with static get and set wrappers over it.
 */
using Microsoft.Maui.Controls;

namespace LormeDor.Focus;

public static class ControllerFocus
{
    public static bool GetIsControllerFocused(BindableObject obj)
        => (bool)obj.GetValue(IsControllerFocusedProperty);

    public static void SetIsControllerFocused(BindableObject obj, bool value)
        => obj.SetValue(IsControllerFocusedProperty, value);

    /// <summary>
    /// Defaults to false, so an object never assigned reads as not focused.
    /// </summary>
    public static readonly BindableProperty IsControllerFocusedProperty =
        BindableProperty.CreateAttached(
            "IsControllerFocused",
            typeof(bool),
            typeof(ControllerFocus),
            false,
            BindingMode.OneWay);
}
