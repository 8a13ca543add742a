/*
 * Builds this page's control template in code. A root grid gets its own name scope and stacks five
 * layers in child order: background, main content, foreground page, foreground overlay and top-bar
 * override. The content presenter's column and span are bound to the page that uses the template,
 * and so are the foreground grid's height, scale and horizontal shift, so changing those page
 * properties updates the layout.
 */
using Zendavia.Pages.Abstractions;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;

namespace Zendavia.Controls.Layout;

public partial class UserContentPage : PageBase
{
    private ControlTemplate CreateContentTemplate()
    {
        return new ControlTemplate(() =>
        {
            var wrapperGrid = new Grid();
            var nameScope = new NameScope();
            // The name scope is attached to this template's root, so the named grids registered
            // below are looked up within each template instance.
            NameScope.SetNameScope(wrapperGrid, nameScope);

            var backgroundOverlayGrid = new Grid();
            RegisterTemplateName(nameScope, backgroundOverlayGrid, "BackgroundOverlayGrid");

            var mainGrid = new Grid();
            RegisterTemplateName(nameScope, mainGrid, "MainGrid");

            var contentPresenter = new ContentPresenter();

            var foregroundPageGrid = new Grid();
            RegisterTemplateName(nameScope, foregroundPageGrid, "ForegroundPageGrid");

            var foregroundOverlayGrid = new Grid();
            RegisterTemplateName(nameScope, foregroundOverlayGrid, "ForegroundOverlayGrid");

            var topBarOverrideGrid = new Grid();
            RegisterTemplateName(nameScope, topBarOverrideGrid, "TopBarOverrideGrid");

            wrapperGrid.Style = FindStyle("WrapperGrid");

            backgroundOverlayGrid.Style = FindStyle("BackgroundGrid");
            // Order matters: in a Grid, later children draw over earlier ones in the same cell, so
            // the top-bar override added last renders on top.
            wrapperGrid.Children.Add(backgroundOverlayGrid);

            mainGrid.Style = FindStyle("WebGrid");
            // Only the row index is fixed here; the column and span follow the page's
            // ContentColumn and ContentColumnSpan values.
            Grid.SetRow(contentPresenter, 2);
            contentPresenter.SetBinding(Grid.ColumnProperty, BindToTemplate("ContentColumn"));
            contentPresenter.SetBinding(Grid.ColumnSpanProperty, BindToTemplate("ContentColumnSpan"));
            mainGrid.Children.Add(contentPresenter);
            wrapperGrid.Children.Add(mainGrid);

            // The foreground page grid's height, scale and X translation follow the page's
            // properties.
            foregroundPageGrid.SetBinding(VisualElement.HeightRequestProperty, BindToTemplate("ForegroundPageScaleSize"));
            foregroundPageGrid.SetBinding(VisualElement.ScaleProperty, BindToTemplate("ContentScale"));
            foregroundPageGrid.Style = FindStyle("ForegroundGrid");
            foregroundPageGrid.SetBinding(VisualElement.TranslationXProperty, BindToTemplate("ContentScaleTranslationX"));
            wrapperGrid.Children.Add(foregroundPageGrid);

            foregroundOverlayGrid.Style = FindStyle("ForegroundOverlayGrid");
            wrapperGrid.Children.Add(foregroundOverlayGrid);

            topBarOverrideGrid.Style = FindStyle("TopBarOverride");
            wrapperGrid.Children.Add(topBarOverrideGrid);

            return wrapperGrid;
        });
    }

    /// <summary>
    /// TemplatedParent makes each path resolve against the page that applies this template, rather
    /// than the element's BindingContext.
    /// </summary>
    private static Binding BindToTemplate(string path) => new(path, source: RelativeBindingSource.TemplatedParent);
}
