/*
 * A Windows handler for the collection view that strips keyboard focus from the native list, its
 * item containers and its scrollbars. ConnectHandler sets a focus-free item container style and
 * subscribes to Loaded and Unloaded; DisconnectHandler removes those subscriptions. On Loaded it
 * widens the right padding and walks the visual tree to find the scroller's scrollbars, which only
 * exist once the template is applied. Two visual-tree helpers do the search: one returns the first
 * match, the other yields every match lazily.
 */
using Microsoft.Maui.Controls.Handlers.Items;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Style = Microsoft.UI.Xaml.Style;
using Setter = Microsoft.UI.Xaml.Setter;
using Thickness = Microsoft.UI.Xaml.Thickness;

namespace Zendavia.Controls;


public sealed class AdaptiveCollectionViewHandler : CollectionViewHandler {
    private const double RightGutter = 15;
    private const double VerticalScrollbarWidth = 10;

    protected override void ConnectHandler(ListViewBase platformView) {
        base.ConnectHandler(platformView);
        platformView.Loaded += OnLoaded;
        platformView.Unloaded += OnUnloaded;
        // Replaces any item container style already set on the native list.
        ApplyNoFocusContainerStyle(platformView);
    }

    protected override void DisconnectHandler(ListViewBase platformView) {
        platformView.Loaded -= OnLoaded;
        platformView.Unloaded -= OnUnloaded;
        base.DisconnectHandler(platformView);
    }

    private void OnLoaded(object sender, RoutedEventArgs e) {
        if (sender is not ListViewBase listBase) return;

        var pad = listBase.Padding;
        // Math.Max keeps a larger existing right padding and makes a repeat Loaded leave the
        // padding as is: a right padding of 4 becomes 15, while 20 stays 20.
        listBase.Padding = new Thickness(pad.Left, pad.Top, Math.Max(pad.Right, RightGutter), pad.Bottom);

        // Only scrollbars under the first ScrollViewer found are changed; without a scroller the
        // padding change still applies.
        var scroller = FindFirstDescendant<ScrollViewer>(listBase);
        if (scroller is null) return;

        foreach (var sb in FindDescendants<ScrollBar>(scroller)) {
            MakeNotFocusable(sb);
            // Only vertical bars are narrowed to a fixed width; horizontal bars just lose focus.
            if (sb.Orientation == Orientation.Vertical) {
                sb.Width = VerticalScrollbarWidth;
                sb.MinWidth = VerticalScrollbarWidth;
            }
        }
    }

    private void OnUnloaded(object sender, RoutedEventArgs e) { }

    private static void MakeNotFocusable(Control c) {
        c.IsTabStop = false;
        c.AllowFocusOnInteraction = false;
        c.UseSystemFocusVisuals = false;
        c.XYFocusKeyboardNavigation = XYFocusKeyboardNavigationMode.Disabled;
    }

    /// <summary>
    /// A GridView needs GridViewItem containers and any other list uses ListViewItem, since a style
    /// only applies to its target type.
    /// </summary>
    private static void ApplyNoFocusContainerStyle(ListViewBase listBase) {
        if (listBase is GridView)
            listBase.ItemContainerStyle = BuildNoFocusStyle<GridViewItem>();
        else
            listBase.ItemContainerStyle = BuildNoFocusStyle<ListViewItem>();
        listBase.IsTabStop = false;
        listBase.AllowFocusOnInteraction = false;
    }

    private static Style BuildNoFocusStyle<TItem>() where TItem : Control {
        var style = new Style(typeof(TItem));
        style.Setters.Add(new Setter(UIElement.IsTabStopProperty, false));
        style.Setters.Add(new Setter(FrameworkElement.AllowFocusOnInteractionProperty, false));
        style.Setters.Add(new Setter(UIElement.UseSystemFocusVisualsProperty, false));

        // Zero focus-visual thickness removes the focus rectangle drawn on each item container.
        if (typeof(TItem) == typeof(ListViewItem)) {
            style.Setters.Add(new Setter(FrameworkElement.FocusVisualPrimaryThicknessProperty, new Thickness(0)));
            style.Setters.Add(new Setter(FrameworkElement.FocusVisualSecondaryThicknessProperty, new Thickness(0)));
        } else if (typeof(TItem) == typeof(GridViewItem)) {
            style.Setters.Add(new Setter(FrameworkElement.FocusVisualPrimaryThicknessProperty, new Thickness(0)));
            style.Setters.Add(new Setter(FrameworkElement.FocusVisualSecondaryThicknessProperty, new Thickness(0)));
        }

        return style;
    }

    /// <summary>
    /// Depth-first in child order, returning the first match at once without searching inside it;
    /// null when nothing matches.
    /// </summary>
    private static T? FindFirstDescendant<T>(DependencyObject root) where T : DependencyObject {
        var count = VisualTreeHelper.GetChildrenCount(root);
        for (var i = 0; i < count; i++) {
            var child = VisualTreeHelper.GetChild(root, i);
            if (child is T t) return t;
            var found = FindFirstDescendant<T>(child);
            if (found is not null) return found;
        }
        return null;
    }

    /// <summary>
    /// Unlike FindFirstDescendant, it keeps searching inside a match, so nested matches are yielded
    /// too, and the tree is read only as the caller enumerates.
    /// </summary>
    private static IEnumerable<T> FindDescendants<T>(DependencyObject root) where T : DependencyObject {
        var count = VisualTreeHelper.GetChildrenCount(root);
        for (var i = 0; i < count; i++) {
            var child = VisualTreeHelper.GetChild(root, i);
            if (child is T t) yield return t;
            foreach (var d in FindDescendants<T>(child)) yield return d;
        }
    }
}
