/*
 * Provides an attached bool marking an element as a cascade boundary, and a host contract with a
 * read-only cascade switch and a settable passthrough flag.
 */
using Microsoft.Maui.Controls;

namespace LormeDor.Focus;

public static class StateCascade
{
    public static readonly BindableProperty IsCascadeBoundaryProperty =
        BindableProperty.CreateAttached(
            "IsCascadeBoundary", typeof(bool), typeof(StateCascade), false,
            BindingMode.OneWay);

    public static void SetIsCascadeBoundary(BindableObject o, bool v) =>
        o.SetValue(IsCascadeBoundaryProperty, v);

    public static bool GetIsCascadeBoundary(BindableObject o) =>
        (bool)o.GetValue(IsCascadeBoundaryProperty);
}

public interface IVisualStateHost
{
    bool CascadeVisualStates { get; }

    bool AllowVisualStatePassthrough { get; set; }
}
