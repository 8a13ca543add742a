/*
 * Helpers for MAUI elements that set a dynamic resource inside a fluent chain, walk up through an
 * element's parents, and invoke a view's tap command directly.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;

namespace Zendavia.Extensions;

public static class ElementExtensions
{
    /// <summary>
    /// Extension method to allow binding to dynamic resources in a fluent manner.
    /// </summary>
    public static T WithDynamicResource<T>(this T element, BindableProperty property, string key) where T : Element
    {
        element.SetDynamicResource(property, key);
        return element;
    }
    
    /// <summary>
    /// Extension method to allow walking the visual tree upwards.
    /// </summary>
    public static IEnumerable<IElement> GetRealParentTree(this IElement element, bool includeSelf = false)
    {
        var current = element;

        if (includeSelf)
        {
            yield return current;
        }

        // Lazy, so nothing is walked until enumerated; the walk stops at a null parent or the
        // application, so the application itself is never yielded.
        while (current is Element nativeElement && nativeElement.RealParent is not null and not IApplication)
        {
            current = nativeElement.RealParent;
            yield return current;
        }
    }

    public static T? GetParent<T>(this Element element) where T : Element
    {
        // Starts at the parent, so the element itself is never returned even when it is a T; the
        // result is the nearest matching ancestor or null.
        var parent = element.Parent;
        while (parent != null)
        {
            if (parent is T typedParent)
            {
                return typedParent;
            }
            parent = parent.Parent;
        }
        return null;
    }

    public static bool TryHandleTapGesture(this View view)
    {
        var tapGestureRecognizer = view.GestureRecognizers
            .Where(gr => gr is TapGestureRecognizer)
            .FirstOrDefault() as TapGestureRecognizer;

        // Only the first tap recognizer is tried; false means there is none, it has no command, or
        // CanExecute refused the parameter.
        if (tapGestureRecognizer?.Command is { } command && command.CanExecute(tapGestureRecognizer.CommandParameter))
        {
            command.Execute(tapGestureRecognizer.CommandParameter);
            return true;
        }

        return false;
    }
}
