/*
 * Adds an extension that yields only those visual children of a view that are views themselves,
 * and nothing for non-tree views.
 */
using System.Collections.Generic;
using Microsoft.Maui;

namespace Zendavia.Focus;

public static class FocusExtensions
{
    public static IEnumerable<IView> GetVisualChildren(this IView view)
    {
        if (view is not IVisualTreeElement visual)
            yield break;

        foreach (var v in visual.GetVisualChildren())
        {
            if (v is IView child)
                yield return child;
        }
    }
}
