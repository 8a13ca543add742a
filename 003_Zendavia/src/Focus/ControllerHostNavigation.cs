using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Input;
using Zendavia.Controls.Layout;

namespace Zendavia.Focus;

/// <summary>
/// Controller (D-pad) and arrow-key focus navigation for the pages that host it.
/// </summary>
public static class ControllerHostNavigation
{
    /// <summary>
    /// Makes the page the host of two-dimensional (XY) focus navigation across its columns. With
    /// lockLeadingColumn the leading column (the static left column) is locked out of it, so
    /// directional moves stay in the page's content.
    /// </summary>
    public static void ApplyControllerHostNavigationToContentPage(CoreContentPage page, bool lockLeadingColumn)
    {
        ApplyToPlatformView(page, XYFocusKeyboardNavigationMode.Enabled);
        if (lockLeadingColumn && page.StaticLeftColumn is { } leadingColumn)
            ApplyToPlatformView(leadingColumn, XYFocusKeyboardNavigationMode.Disabled);
    }

    /// <summary>
    /// Sets the mode on the element's native view, now and whenever a handler gives it a new one.
    /// </summary>
    private static void ApplyToPlatformView(VisualElement element, XYFocusKeyboardNavigationMode mode)
    {
        void Apply()
        {
            if (element.Handler?.PlatformView is UIElement view)
                view.XYFocusKeyboardNavigation = mode;
        }

        element.HandlerChanged += (_, _) => Apply();
        Apply();
    }
}
