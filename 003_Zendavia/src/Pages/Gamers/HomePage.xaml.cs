using CommunityToolkit.Maui.Core;
using Bugsnag;
using Zendavia.Models.PageInformation;
using Zendavia.ViewModels.Gamers;
using Zendavia.ViewModels.Kollections;
using Zendavia.Controls.Layout;
using Mp = Microsoft.Maui.Platform;
using Microsoft.UI.Xaml;
using Microsoft.Extensions.DependencyInjection;

namespace Zendavia.Pages.Gamers;

/// <summary>The landing page for gamers.</summary>
public partial class HomePage : CoreContentPage, IPageWithInformation
{
    /// <summary> The view model's active featured game, bound in the page's XAML; a change runs <c>OnActiveGameChanged</c>. </summary>
    public static readonly BindableProperty ActiveGameProperty = BindableProperty.Create(
        nameof(ActiveGame), typeof(DetailedKollectionGameViewModel), typeof(HomePage), propertyChanged: OnActiveGameChanged);

    /// <summary> The view model's active event game, bound in the page's XAML; a change runs <c>OnActiveEventGameChanged</c>. </summary>
    public static readonly BindableProperty ActiveEventGameProperty = BindableProperty.Create(
        nameof(ActiveEventGame), typeof(DetailedKollectionGameViewModel), typeof(HomePage), propertyChanged: OnActiveEventGameChanged);

    public DetailedKollectionGameViewModel? ActiveGame
    {
        get => (DetailedKollectionGameViewModel?)GetValue(ActiveGameProperty);
        set => SetValue(ActiveGameProperty, value);
    }

    public DetailedKollectionGameViewModel? ActiveEventGame
    {
        get => (DetailedKollectionGameViewModel?)GetValue(ActiveEventGameProperty);
        set => SetValue(ActiveEventGameProperty, value);
    }
}
