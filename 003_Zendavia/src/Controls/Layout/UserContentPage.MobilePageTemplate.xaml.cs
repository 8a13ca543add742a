using Zendavia.Pages.Abstractions;


using Microsoft.Maui.Controls.Internals;

using Color = Microsoft.Maui.Graphics.Color;

#if WINDOWS
using Windows.Graphics;
#endif

namespace Zendavia.Controls.Layout;

public partial class UserContentPage : PageBase
{
    private ControlTemplate CreateMobilePageTemplate() => new ControlTemplate(() =>
    {
        var wrapperGrid = new Grid();
        INameScope nameScope = new NameScope();
        NameScope.SetNameScope(wrapperGrid, nameScope);
        wrapperGrid.Style = FindStyle("WrapperGrid");

        var backgroundImageGrid = CreateNamedGrid(nameScope, "BackgroundImageGrid", "BackgroundGrid");
        wrapperGrid.Children.Add(backgroundImageGrid);

        var backgroundOverlayGrid = CreateNamedGrid(nameScope, "BackgroundOverlayGrid", "BackgroundGrid");
        wrapperGrid.Children.Add(backgroundOverlayGrid);

        var mainGrid = CreateNamedGrid(nameScope, "MainGrid", "MobilePageGrid");
        var contentPresenter = new ContentPresenter();
        Grid.SetRow(contentPresenter, 0);
        Grid.SetRowSpan(contentPresenter, 2);
        Grid.SetColumn(contentPresenter, 0);
        mainGrid.Children.Add(contentPresenter);
        wrapperGrid.Children.Add(mainGrid);

        var foregroundPageGrid = CreateNamedGrid(nameScope, "ForegroundPageGrid", "ForegroundGrid");
        wrapperGrid.Children.Add(foregroundPageGrid);

        var topBarOverrideGrid = CreateNamedGrid(nameScope, "TopBarOverrideGrid", "TopBarOverride");
        wrapperGrid.Children.Add(topBarOverrideGrid);

        return wrapperGrid;
    });

    private Grid CreateNamedGrid(INameScope nameScope, string name, string styleKey)
    {
        var grid = new Grid();
        nameScope.RegisterName(name, grid);
        grid.StyleId ??= name;
        grid.Style = FindStyle(styleKey);
        return grid;
    }
}
