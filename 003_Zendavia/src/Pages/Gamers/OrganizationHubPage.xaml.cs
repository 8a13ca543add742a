/*
 * Shows the organization hub bound to its view model and, on each navigation to it, asks the page
 * information service to show this page's help, except when returning from a toolkit popup. The
 * page supplies that help itself as an opt-out key and a definition with a title, version, link
 * and two sections.
 */
using CommunityToolkit.Maui.Extensions;
using Zendavia.Models.PageInformation;
using Zendavia.Resources.Strings;
using Zendavia.Services;
using Zendavia.Shared.Domain.Enums;
using Zendavia.ViewModels.Gamers;

namespace Zendavia.Pages.Gamers;

/// <inheritdoc cref="IPageWithInformation" />
public partial class OrganizationHubPage : IPageWithInformation
{
    /// <summary>
    /// Service used to display information about the page
    /// </summary>
    private readonly IPageInformationService _pageInformationService;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="pageInformationService">Service used to display information about the page</param>
    /// <param name="viewModel">The view model</param>
    public OrganizationHubPage(IPageInformationService pageInformationService, OrganizationHubViewModel viewModel) :
        base(viewModel)
    {
        InitializeComponent();
        BindingContext = viewModel;
        _pageInformationService = pageInformationService;
    }

    /// <inheritdoc />
    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        // Returning from a Community Toolkit popup also raises this event, so the check keeps a
        // closed popup from triggering another help request.
        if (args.WasPreviousPageACommunityToolkitPopupPage()) return;
        // The returned task is not awaited, so navigation goes on without waiting for the service.
        _pageInformationService.RequestShowAsync(this);
    }

    /// <inheritdoc />
    public OptOutKey OptOutKey => OptOutKey.PartnerAppsHelp;

    /// <inheritdoc />
    public PageInformationDefinition PageInformation => new()
    {
        Title = Strings.Common_Popup_PageInfo_Apps_Title,
        Version = 1,
        InfoUrl = "https://support.example/en/articles/11994881",
        Sections =
        [
            new PageInformationSection
            {
                // A new definition is built on every read of PageInformation.
                Heading = Strings.Common_Popup_PageInfo_Apps_SectionOneHeading,
                Body = Strings.Common_Popup_PageInfo_Apps_SectionOneBody
            },
            new PageInformationSection
            {
                Heading = Strings.Common_Popup_PageInfo_Apps_SectionTwoHeading,
                Body = Strings.Common_Popup_PageInfo_Apps_SectionTwoBody
            }
        ]
    };
}
