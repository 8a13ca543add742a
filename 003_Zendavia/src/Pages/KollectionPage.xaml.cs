/*
 * Shows the collection page and, on arrival, asks the page-information service to present this
 * page's help unless navigation came back from a Community Toolkit popup. The page supplies that
 * help itself through its opt-out key and a definition with a title, a version, an info link and
 * two sections.
 */
using CommunityToolkit.Maui.Extensions;
using Zendavia.Controls.Layout;
using Zendavia.Models.PageInformation;
using Zendavia.Resources.Strings;
using Zendavia.Services;
using Zendavia.Shared.Domain.Enums;
using Zendavia.ViewModels;
using Microsoft.Maui.Controls;

namespace Zendavia.Pages;

public partial class KollectionPage : CoreContentPage, IPageWithInformation
{
    private readonly IPageInformationService _pageInformationService;
    
    /// <summary>
    /// The view model goes to the base page and also becomes the binding context once the XAML is
    /// loaded.
    /// </summary>
    public KollectionPage(IPageInformationService pageInformationService, KollectionViewModel viewModel) : base(viewModel)
    {
        InitializeComponent();
        BindingContext = viewModel;
        _pageInformationService = pageInformationService;
    }

    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        // Returning from a popup also raises this event, so skipping it keeps the help from being
        // requested again.
        if (args.WasPreviousPageACommunityToolkitPopupPage())
        {
            return;
        }

        _pageInformationService.RequestShowAsync(this, false);
    }

    public OptOutKey OptOutKey => OptOutKey.KollectionsHelp;

    /// <summary>
    /// Each read builds a new definition, reading the resource strings at that moment.
    /// </summary>
    public PageInformationDefinition PageInformation => new()
    {
        Title = Strings.Common_Popup_PageInfo_Kollections_Title,
        Version = 1,
        InfoUrl = "https://support.vendor.example/en/articles/11996929",
        Sections = [
            new() { Heading = Strings.Common_Popup_PageInfo_Kollections_SectionOneHeading, Body = Strings.Common_Popup_PageInfo_Kollections_SectionOneBody },
            new() { Heading = Strings.Common_Popup_PageInfo_Kollections_SectionTwoHeading, Body = Strings.Common_Popup_PageInfo_Kollections_SectionTwoBody }
            ]
    };
}
