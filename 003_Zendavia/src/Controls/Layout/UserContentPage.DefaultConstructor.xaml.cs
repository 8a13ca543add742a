/*
 * Gives the XAML-compiled page a parameterless constructor that builds its XAML-defined elements
 * before the base page's view-model step runs.
 */
#region

using CommunityToolkit.Maui.Core;
using Zendavia.Models.Search;
using Zendavia.Models.Search.Gamers;
using Zendavia.Pages.Abstractions;
using Zendavia.Pages.Signed.SearchPages;
using Zendavia.Services.Abstractions;
using Microsoft.Maui.Graphics;
using Zendavia.Controls;
using Zendavia.Controls.Layout;
using Zendavia.Models.Display;
using Zendavia.Utilities.Extensions;
using Microsoft.Maui.Controls.Xaml;

#endregion

namespace Zendavia.Controls.Layout;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class UserContentPage : PageBase {
    public UserContentPage() {
        InitializeComponent();
        // Runs after InitializeComponent, so the page's XAML-defined elements already exist when
        // this step executes.
        AddPageViewModel();
    }

    protected override void OnApplyTemplate()
    {
        base.OnApplyTemplate();
    }
}
