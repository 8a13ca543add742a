using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;

namespace Zendavia.Controls.Layout {
    public partial class UserContentPage : global::Zendavia.Pages.Abstractions.PageBase {
        private sealed partial class bms
        {
            internal object LoadDataTemplate()
            {
                Microsoft.Maui.Controls.Grid wrapperGrid = new Microsoft.Maui.Controls.Grid();
                Microsoft.Maui.Controls.Internals.NameScope nameScope = new Microsoft.Maui.Controls.Internals.NameScope();
                Microsoft.Maui.Controls.Internals.NameScope.SetNameScope(wrapperGrid, nameScope);
                wrapperGrid.SetDynamicResource(Microsoft.Maui.Controls.VisualElement.StyleProperty, "WrapperGrid");

                Microsoft.Maui.Controls.Grid backgroundImageGrid = new Microsoft.Maui.Controls.Grid();
                ((Microsoft.Maui.Controls.Internals.INameScope)nameScope).RegisterName("BackgroundImageGrid", backgroundImageGrid);
                backgroundImageGrid.StyleId = "BackgroundImageGrid";
                backgroundImageGrid.SetDynamicResource(Microsoft.Maui.Controls.VisualElement.StyleProperty, "BackgroundGrid");
                wrapperGrid.Children.Add(backgroundImageGrid);

                Microsoft.Maui.Controls.Grid backgroundOverlayGrid = new Microsoft.Maui.Controls.Grid();
                ((Microsoft.Maui.Controls.Internals.INameScope)nameScope).RegisterName("BackgroundOverlayGrid", backgroundOverlayGrid);
                backgroundOverlayGrid.StyleId = "BackgroundOverlayGrid";
                backgroundOverlayGrid.SetDynamicResource(Microsoft.Maui.Controls.VisualElement.StyleProperty, "BackgroundGrid");
                wrapperGrid.Children.Add(backgroundOverlayGrid);

                Microsoft.Maui.Controls.Grid mainGrid = new Microsoft.Maui.Controls.Grid();
                ((Microsoft.Maui.Controls.Internals.INameScope)nameScope).RegisterName("MainGrid", mainGrid);
                mainGrid.StyleId = "MainGrid";
                mainGrid.SetDynamicResource(Microsoft.Maui.Controls.VisualElement.StyleProperty, "MobilePageGrid");

                Microsoft.Maui.Controls.ContentView staticHeader = new Microsoft.Maui.Controls.ContentView();
                ((Microsoft.Maui.Controls.Internals.INameScope)nameScope).RegisterName("StaticHeader", staticHeader);
                staticHeader.StyleId = "StaticHeader";
                Microsoft.Maui.Controls.Grid.SetRow(staticHeader, 0);
                staticHeader.SetBinding(Microsoft.Maui.Controls.ContentView.ContentProperty, new Microsoft.Maui.Controls.Binding("StaticHeader", source: Microsoft.Maui.Controls.RelativeBindingSource.TemplatedParent));
                mainGrid.Children.Add(staticHeader);

                Microsoft.Maui.Controls.ScrollView scrollView = new Microsoft.Maui.Controls.ScrollView();
                Microsoft.Maui.Controls.Grid.SetRow(scrollView, 1);
                Microsoft.Maui.Controls.Grid.SetColumn(scrollView, 0);
                scrollView.Margin = new Microsoft.Maui.Thickness(10, 0, 10, 10);

                Microsoft.Maui.Controls.VerticalStackLayout contentStack = new Microsoft.Maui.Controls.VerticalStackLayout();
                contentStack.Children.Add(new Microsoft.Maui.Controls.ContentPresenter());

                Microsoft.Maui.Controls.ContentView staticFooter = new Microsoft.Maui.Controls.ContentView();
                Microsoft.Maui.Controls.Grid.SetRow(staticFooter, 3);
                staticFooter.SetBinding(Microsoft.Maui.Controls.Grid.ColumnProperty, new Microsoft.Maui.Controls.Binding("ContentColumn", source: Microsoft.Maui.Controls.RelativeBindingSource.TemplatedParent));
                staticFooter.SetBinding(Microsoft.Maui.Controls.Grid.ColumnSpanProperty, new Microsoft.Maui.Controls.Binding("ContentColumnSpan", source: Microsoft.Maui.Controls.RelativeBindingSource.TemplatedParent));
                staticFooter.SetBinding(Microsoft.Maui.Controls.ContentView.ContentProperty, new Microsoft.Maui.Controls.Binding("StaticFooter", source: Microsoft.Maui.Controls.RelativeBindingSource.TemplatedParent));
                staticFooter.SetBinding(Microsoft.Maui.Controls.VisualElement.TranslationYProperty, new Microsoft.Maui.Controls.Binding("FooterScaleTranslationY", source: Microsoft.Maui.Controls.RelativeBindingSource.TemplatedParent));
                contentStack.Children.Add(staticFooter);

                scrollView.Content = contentStack;
                mainGrid.Children.Add(scrollView);
                wrapperGrid.Children.Add(mainGrid);

                Microsoft.Maui.Controls.Grid foregroundPageGrid = new Microsoft.Maui.Controls.Grid();
                ((Microsoft.Maui.Controls.Internals.INameScope)nameScope).RegisterName("ForegroundPageGrid", foregroundPageGrid);
                foregroundPageGrid.StyleId = "ForegroundPageGrid";
                foregroundPageGrid.SetDynamicResource(Microsoft.Maui.Controls.VisualElement.StyleProperty, "ForegroundGrid");
                wrapperGrid.Children.Add(foregroundPageGrid);

                Microsoft.Maui.Controls.Grid topBarOverrideGrid = new Microsoft.Maui.Controls.Grid();
                ((Microsoft.Maui.Controls.Internals.INameScope)nameScope).RegisterName("TopBarOverrideGrid", topBarOverrideGrid);
                topBarOverrideGrid.StyleId = "TopBarOverrideGrid";
                topBarOverrideGrid.SetDynamicResource(Microsoft.Maui.Controls.VisualElement.StyleProperty, "TopBarOverride");
                wrapperGrid.Children.Add(topBarOverrideGrid);

                return wrapperGrid;
            }
        }
    }
}
