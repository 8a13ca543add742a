/*
 * Builds the page's control template in code as a wrapper grid of stacked layers: background
 * image, background overlay, the main page grid, a foreground page grid, a foreground overlay and
 * a top bar override, each drawn above the ones added before it. The named layers are registered
 * in a name scope owned by the wrapper. The main grid holds a static header, a scroll view and a
 * static footer. Their columns, content, scale, translations and heights are bound to properties
 * of the templated page. Styles come from the page's resources first, then from the application's.
 */
using Zendavia.Pages.Abstractions;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Controls.Xaml;

namespace Zendavia.Controls.Layout;

public partial class UserContentPage : PageBase
{
    /// <summary> Widest the content stands without the side bar, as <c>Resize</c> and <c>ContentWidthRequest</c> take it. </summary>
    protected const int BaseMaxPageWidth = 1233;

    protected virtual bool HideTopBarBackButtonContent => false;
    /// <summary>
    /// Defaults to BaseMaxPageWidth; derived pages can override it to change the width limit.
    /// </summary>
    protected virtual int MaxPageWidth => BaseMaxPageWidth;

    /// <summary>
    /// The factory delegate is called each time the template is applied, so every templated page
    /// gets its own element tree and name scope.
    /// </summary>
    protected ControlTemplate CreatePageTemplate() => new ControlTemplate(CreatePageTemplateContent);

    private Grid CreatePageTemplateContent()
    {
        var wrapperGrid = new Grid { Style = FindStyle("WrapperGrid") };
        // A fresh scope per tree keeps the layer names registered below unique within this
        // template instance.
        INameScope nameScope = new NameScope();
        NameScope.SetNameScope(wrapperGrid, nameScope);

        var backgroundImageGrid = new Grid { Style = FindStyle("BackgroundGrid") };
        RegisterTemplateName(nameScope, backgroundImageGrid, "BackgroundImageGrid");
        wrapperGrid.Children.Add(backgroundImageGrid);

        var backgroundOverlayGrid = new Grid { Style = FindStyle("BackgroundGrid") };
        RegisterTemplateName(nameScope, backgroundOverlayGrid, "BackgroundOverlayGrid");
        wrapperGrid.Children.Add(backgroundOverlayGrid);

        // Scale and the X and Y translations come from the templated page; the foreground grid
        // below shares the scale and X translation but not Y.
        var mainGrid = new Grid { Style = FindStyle("PageGrid") };
        RegisterTemplateName(nameScope, mainGrid, "MainGrid");
        BindToTemplate(mainGrid, VisualElement.ScaleProperty, "ContentScale");
        BindToTemplate(mainGrid, VisualElement.TranslationXProperty, "ContentScaleTranslationX");
        BindToTemplate(mainGrid, VisualElement.TranslationYProperty, "ContentScaleTranslationY");

        // With no row set this view sits in row 0; the scroll view takes row 2 and the footer row
        // 3.
        var staticHeaderView = new ContentView();
        BindToTemplate(staticHeaderView, Grid.ColumnProperty, "ContentColumn");
        BindToTemplate(staticHeaderView, Grid.ColumnSpanProperty, "ContentColumnSpan");
        BindToTemplate(staticHeaderView, ContentView.ContentProperty, "StaticHeader");
        mainGrid.Children.Add(staticHeaderView);

        // The negative margin and equal padding cancel out for the content: the scroll view
        // reaches 10 units past each side of its column while the stack stays where the column
        // puts it.
        var scrollView = new ScrollView
        {
            Margin = new Thickness(-10, 0),
            Padding = new Thickness(10, 0),
        };
        Grid.SetRow(scrollView, 2);
        BindToTemplate(scrollView, Grid.ColumnProperty, "ContentColumn");
        BindToTemplate(scrollView, Grid.ColumnSpanProperty, "ContentColumnSpan");
        BindToTemplate(scrollView, VisualElement.HeightRequestProperty, "ScrollableScaleSize");
        BindToTemplate(scrollView, VisualElement.TranslationYProperty, "ScrollContentScaleTranslationY");

        var scrollStack = new VerticalStackLayout();
        var contentHeaderView = new ContentView();
        BindToTemplate(contentHeaderView, ContentView.ContentProperty, "ContentHeader");
        scrollStack.Children.Add(contentHeaderView);
        // Shows the page's own Content inside the scroll view, below the content header.
        scrollStack.Children.Add(new ContentPresenter());
        scrollView.Content = scrollStack;
        mainGrid.Children.Add(scrollView);

        var staticFooterView = new ContentView();
        Grid.SetRow(staticFooterView, 3);
        BindToTemplate(staticFooterView, Grid.ColumnProperty, "ContentColumn");
        BindToTemplate(staticFooterView, Grid.ColumnSpanProperty, "ContentColumnSpan");
        BindToTemplate(staticFooterView, ContentView.ContentProperty, "StaticFooter");
        BindToTemplate(staticFooterView, VisualElement.TranslationYProperty, "FooterScaleTranslationY");
        mainGrid.Children.Add(staticFooterView);

        wrapperGrid.Children.Add(mainGrid);

        var foregroundPageGrid = new Grid { Style = FindStyle("ForegroundGrid") };
        RegisterTemplateName(nameScope, foregroundPageGrid, "ForegroundPageGrid");
        BindToTemplate(foregroundPageGrid, VisualElement.HeightRequestProperty, "ForegroundPageScaleSize");
        BindToTemplate(foregroundPageGrid, VisualElement.ScaleProperty, "ContentScale");
        BindToTemplate(foregroundPageGrid, VisualElement.TranslationXProperty, "ContentScaleTranslationX");
        wrapperGrid.Children.Add(foregroundPageGrid);

        var foregroundOverlayGrid = new Grid { Style = FindStyle("ForegroundOverlayGrid") };
        RegisterTemplateName(nameScope, foregroundOverlayGrid, "ForegroundOverlayGrid");
        wrapperGrid.Children.Add(foregroundOverlayGrid);

        var topBarOverrideGrid = new Grid { Style = FindStyle("TopBarOverride") };
        RegisterTemplateName(nameScope, topBarOverrideGrid, "TopBarOverrideGrid");
        wrapperGrid.Children.Add(topBarOverrideGrid);

        return wrapperGrid;
    }

    private static void RegisterTemplateName(INameScope nameScope, Element element, string name)
    {
        nameScope.RegisterName(name, element);
        // The name is copied only when StyleId is still null, so an existing StyleId is kept.
        element.StyleId ??= name;
    }

    private static void BindToTemplate(BindableObject target, BindableProperty property, string path)
    {
        // The binding source is the page the template is applied to, not the element's
        // BindingContext.
        target.SetBinding(property, new Binding(path, source: RelativeBindingSource.TemplatedParent));
    }

    private Style? FindStyle(string key)
    {
        if (Resources.TryGetValue(key, out var value) && value is Style pageStyle)
            return pageStyle;

        if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value) && value is Style appStyle)
            return appStyle;

        // Returns null when neither dictionary has the key or the value is not a Style; the new
        // grid then has no style.
        return null;
    }
}
