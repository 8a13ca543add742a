/*
 * Maps the Shell navigation query parameters search, tagSearch, name and station onto the page's
 * OverrideSearch, OverrideCategorySearch, SelectedText and StationId properties, and builds the
 * page's XAML-defined controls on construction.
 */
using Zendavia.Controls.Data;
using Zendavia.Controls.Layout;
using Zendavia.Enums.Listing;
using Zendavia.Models.Collections;
using Zendavia.Models.PageInformation;
using Zendavia.Models.Search.Common;
using Zendavia.Models.Search.Gamers;
using Zendavia.Pages.Gamers.Pages.KreatorGameCategoryPages;
using Zendavia.Pages.Gamers.Pages.KreatorGamePages;
using Zendavia.Pages.Gamers.Pages.KreatorPages;
using Zendavia.Utilities;
using Microsoft.EntityFrameworkCore.Query;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Windows.AppLifecycle;
using SkiaSharp;

namespace Zendavia.Pages.Gamers;

[XamlCompilation(XamlCompilationOptions.Compile)]
[QueryProperty(nameof(OverrideSearch), "search")]
[QueryProperty(nameof(OverrideCategorySearch), "tagSearch")]
[QueryProperty(nameof(SelectedText), "name")]
[QueryProperty(nameof(StationId), "station")]
public partial class HomePage : CoreContentPage, IPageWithInformation
{
    public HomePage()
    {
        // Creates the controls declared in the page's compiled XAML markup, so it must run before
        // any code touches those named elements.
        InitializeComponent();
    }
}
