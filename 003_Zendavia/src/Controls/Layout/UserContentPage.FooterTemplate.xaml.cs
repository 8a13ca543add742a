/*
 * Builds, in code, a layered grid tree whose bindings all resolve against the templated parent, so
 * every bound property name must exist on the page that uses it. A wrapper grid stacks background
 * image and overlay grids, a main grid with header, content and footer rows, then foreground,
 * foreground overlay and top bar grids. Six inner grids are registered by name in a scope attached
 * to the wrapper. Styles come from the page's resources first, then the application's.
 */
using Zendavia.Pages.Abstractions;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;

namespace Zendavia.Controls.Layout;

public partial class UserContentPage : PageBase
{
    private Grid LoadDataTemplate()
    {
        // All six inner grids are created up front so they can be registered by name before any of
        // them is styled or added to the tree.
        var wrapperGrid = new Grid();
        var backgroundImageGrid = new Grid();
        var backgroundOverlayGrid = new Grid();
        var mainGrid = new Grid();
        var foregroundPageGrid = new Grid();
        var foregroundOverlayGrid = new Grid();
        var topBarOverrideGrid = new Grid();

        // Names registered below are resolved through this scope, which is attached to the wrapper
        // as the root of the tree.
        var nameScope = new NameScope();
        NameScope.SetNameScope(wrapperGrid, nameScope);
        RegisterTemplateName(nameScope, "BackgroundImageGrid", backgroundImageGrid);
        RegisterTemplateName(nameScope, "BackgroundOverlayGrid", backgroundOverlayGrid);
        RegisterTemplateName(nameScope, "MainGrid", mainGrid);
        RegisterTemplateName(nameScope, "ForegroundPageGrid", foregroundPageGrid);
        RegisterTemplateName(nameScope, "ForegroundOverlayGrid", foregroundOverlayGrid);
        RegisterTemplateName(nameScope, "TopBarOverrideGrid", topBarOverrideGrid);

        // A key missing from both resource dictionaries yields a null Style, leaving that element
        // unstyled.
        wrapperGrid.Style = FindTemplateStyle("WrapperGrid");

        backgroundImageGrid.Style = FindTemplateStyle("BackgroundGrid");
        // When no style sets ZIndex, later children draw above earlier ones, so the add order sets
        // the stacking from background image up to the top bar.
        wrapperGrid.Children.Add(backgroundImageGrid);

        backgroundOverlayGrid.Style = FindTemplateStyle("BackgroundGrid");
        wrapperGrid.Children.Add(backgroundOverlayGrid);

        mainGrid.SetBinding(VisualElement.ScaleProperty, TemplateBinding("ContentScale"));
        mainGrid.Style = FindTemplateStyle("PageGrid");
        mainGrid.SetBinding(VisualElement.TranslationXProperty, TemplateBinding("ContentScaleTranslationX"));
        mainGrid.SetBinding(VisualElement.TranslationYProperty, TemplateBinding("ContentScaleTranslationY"));

        // No row is set here, so the static header sits in row 0, above the content header,
        // presenter and static footer in rows 1 to 3.
        var staticHeaderView = new ContentView();
        staticHeaderView.SetBinding(Grid.ColumnProperty, TemplateBinding("ContentColumn"));
        staticHeaderView.SetBinding(Grid.ColumnSpanProperty, TemplateBinding("ContentColumnSpan"));
        staticHeaderView.SetBinding(ContentView.ContentProperty, TemplateBinding("StaticHeader"));
        mainGrid.Children.Add(staticHeaderView);

        var contentHeaderView = new ContentView();
        contentHeaderView.SetValue(Grid.RowProperty, 1);
        contentHeaderView.SetBinding(Grid.ColumnProperty, TemplateBinding("ContentColumn"));
        contentHeaderView.SetBinding(Grid.ColumnSpanProperty, TemplateBinding("ContentColumnSpan"));
        contentHeaderView.SetBinding(ContentView.ContentProperty, TemplateBinding("ContentHeader"));
        mainGrid.Children.Add(contentHeaderView);

        // A ContentPresenter shows the templated page's own content, so it needs no Content
        // binding.
        var contentPresenter = new ContentPresenter();
        contentPresenter.SetValue(Grid.RowProperty, 2);
        contentPresenter.SetBinding(Grid.ColumnProperty, TemplateBinding("ContentColumn"));
        contentPresenter.SetBinding(Grid.ColumnSpanProperty, TemplateBinding("ContentColumnSpan"));
        mainGrid.Children.Add(contentPresenter);

        var staticFooterView = new ContentView();
        staticFooterView.SetValue(Grid.RowProperty, 3);
        staticFooterView.SetBinding(Grid.ColumnProperty, TemplateBinding("ContentColumn"));
        staticFooterView.SetBinding(Grid.ColumnSpanProperty, TemplateBinding("ContentColumnSpan"));
        staticFooterView.SetBinding(ContentView.ContentProperty, TemplateBinding("StaticFooter"));
        // Only the footer gets a separate vertical translation, letting it move apart from the
        // rest of the main grid.
        staticFooterView.SetBinding(VisualElement.TranslationYProperty, TemplateBinding("FooterScaleTranslationY"));
        mainGrid.Children.Add(staticFooterView);

        wrapperGrid.Children.Add(mainGrid);

        foregroundPageGrid.SetBinding(VisualElement.HeightRequestProperty, TemplateBinding("ForegroundPageScaleSize"));
        // Shares scale and horizontal translation with the main grid but not its vertical
        // translation, and its height is bound separately.
        foregroundPageGrid.SetBinding(VisualElement.ScaleProperty, TemplateBinding("ContentScale"));
        foregroundPageGrid.Style = FindTemplateStyle("ForegroundGrid");
        foregroundPageGrid.SetBinding(VisualElement.TranslationXProperty, TemplateBinding("ContentScaleTranslationX"));
        wrapperGrid.Children.Add(foregroundPageGrid);

        foregroundOverlayGrid.Style = FindTemplateStyle("ForegroundOverlayGrid");
        wrapperGrid.Children.Add(foregroundOverlayGrid);

        topBarOverrideGrid.Style = FindTemplateStyle("TopBarOverride");
        wrapperGrid.Children.Add(topBarOverrideGrid);

        return wrapperGrid;
    }

    private static void RegisterTemplateName(INameScope nameScope, string name, Element element)
    {
        nameScope.RegisterName(name, element);
        // An existing StyleId is kept; only a null one is replaced, so an empty string stays as it
        // is.
        if (element.StyleId is null)
            element.StyleId = name;
    }

    private static Binding TemplateBinding(string path)
        => new Binding(path, source: RelativeBindingSource.TemplatedParent);

    private Style FindTemplateStyle(string key)
    {
        // Page resources are checked first, so they override application ones; a non-Style value
        // under the key returns null through the cast.
        if (Resources.TryGetValue(key, out var value))
            return value as Style;
        var application = global::Microsoft.Maui.Controls.Application.Current;
        // When no application exists, or it lacks the key, the lookup falls through to null.
        if (application is not null && application.Resources.TryGetValue(key, out value))
            return value as Style;
        return null;
    }
}
