/*
 * Builds the control template for this page: a wrapper grid that stacks a background grid, the
 * main content grid, a foreground page grid, a foreground overlay grid and a top bar grid. Each
 * named part is registered in a name scope owned by the wrapper, so it can be found by name later.
 * Styles are looked up by key. The content presenter and the foreground page grid take their
 * layout values through bindings to the templated page.
 */
using Zendavia.Pages.Abstractions;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;

namespace Zendavia.Controls.Layout;

/// <summary>
/// Extended <see cref="PageBase"/> whose template stacks a background grid, the main content
/// grid, a scaled foreground page grid, a foreground overlay grid and a top bar override grid
/// inside one wrapper grid.
/// </summary>
public partial class UserContentPage : PageBase
{
    private ControlTemplate CreateZendaviaWebContentTemplate()
    {
        // The factory runs each time the template is applied, so every page instance gets its own
        // grid tree.
        return new ControlTemplate(() =>
        {
            var wrapperGrid = new Grid();
            // A new name scope per instance keeps the part names of one page from clashing with
            // another's.
            var nameScope = new NameScope();
            NameScope.SetNameScope(wrapperGrid, nameScope);

            var backgroundOverlayGrid = new Grid();
            RegisterTemplateName(nameScope, "BackgroundOverlayGrid", backgroundOverlayGrid);

            var mainGrid = new Grid();
            RegisterTemplateName(nameScope, "MainGrid", mainGrid);

            var contentPresenter = new ContentPresenter();

            var foregroundPageGrid = new Grid();
            RegisterTemplateName(nameScope, "ForegroundPageGrid", foregroundPageGrid);

            var foregroundOverlayGrid = new Grid();
            RegisterTemplateName(nameScope, "ForegroundOverlayGrid", foregroundOverlayGrid);

            var topBarOverrideGrid = new Grid();
            RegisterTemplateName(nameScope, "TopBarOverrideGrid", topBarOverrideGrid);

            wrapperGrid.Style = FindStyle("WrapperGrid");

            backgroundOverlayGrid.Style = FindStyle("BackgroundGrid");
            // Children added later draw on top, so this add order fixes the stacking from the
            // background up to the top bar.
            wrapperGrid.Children.Add(backgroundOverlayGrid);

            mainGrid.Style = FindStyle("ZendaviaWebGrid");
            // The content goes in row index 2, the third row of the grid styled ZendaviaWebGrid.
            Grid.SetRow(contentPresenter, 2);
            contentPresenter.SetBinding(Grid.ColumnProperty, FromTemplate("ContentColumn"));
            contentPresenter.SetBinding(Grid.ColumnSpanProperty, FromTemplate("ContentColumnSpan"));
            mainGrid.Children.Add(contentPresenter);
            wrapperGrid.Children.Add(mainGrid);

            // These bindings follow the page's properties, so changing the scale or offset on the
            // page updates this grid without rebuilding the template.
            foregroundPageGrid.SetBinding(VisualElement.HeightRequestProperty, FromTemplate("ForegroundPageScaleSize"));
            foregroundPageGrid.SetBinding(VisualElement.ScaleProperty, FromTemplate("ContentScale"));
            foregroundPageGrid.Style = FindStyle("ForegroundGrid");
            foregroundPageGrid.SetBinding(VisualElement.TranslationXProperty, FromTemplate("ContentScaleTranslationX"));
            wrapperGrid.Children.Add(foregroundPageGrid);

            foregroundOverlayGrid.Style = FindStyle("ForegroundOverlayGrid");
            wrapperGrid.Children.Add(foregroundOverlayGrid);

            topBarOverrideGrid.Style = FindStyle("TopBarOverride");
            wrapperGrid.Children.Add(topBarOverrideGrid);

            return wrapperGrid;
        });
    }

    /// <summary>
    /// Shared helper that binds to a property of the page that uses this template.
    /// </summary>
    private static Binding FromTemplate(string path) =>
        new(path, source: RelativeBindingSource.TemplatedParent);
}
