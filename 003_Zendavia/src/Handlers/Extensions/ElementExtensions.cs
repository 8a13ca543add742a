/*
 * Resolves a MAUI element to the WinUI FrameworkElement that represents it. A replaced view is
 * followed first, then the handler's container view is preferred over its platform view, and it
 * throws when there is no handler or no FrameworkElement.
 */
using Microsoft.Maui.Handlers;
namespace Zendavia.Handlers.Extensions;

using WinUI = Microsoft.UI.Xaml;

public static class ElementExtensions
{
    public static WinUI.FrameworkElement ToPlatform(this Microsoft.Maui.IElement view)
    {
        // support IReplaceableView
        if (view is Microsoft.Maui.IReplaceableView irv && irv.ReplacedView != view)
        {
            return irv.ReplacedView.ToPlatform();
        }

        if (view.Handler is null)
        {
            throw new InvalidOperationException($"MauiContext should have been set on parent.");
        }

        if (view.Handler is Microsoft.Maui.IViewHandler handler)
        {
            // A container view, when present, is returned ahead of the bare platform view.
            if (handler.ContainerView is WinUI.FrameworkElement fe) return fe;
            if (handler.PlatformView is WinUI.FrameworkElement fe2) return fe2;
        }

        return view.Handler?.PlatformView as WinUI.FrameworkElement
               ?? throw new InvalidOperationException($"Unable to convert {view} to {typeof(WinUI.FrameworkElement)}");
    }
}
