/*
 * Hosts the local library screen and ties it to the page-information help popup. The constructor
 * binds the injected view model and keeps the information service. The page exposes an opt-out key
 * and an information definition built from localized strings: a title, version, link and two
 * heading/body sections. Each navigation to the page asks the service to show that information,
 * except when arriving back from a Community Toolkit popup page.
 */
using CommunityToolkit.Maui.Extensions;
using Zendavia.Models.PageInformation;
using Zendavia.Resources.Strings;
using Zendavia.Services;
using Zendavia.Shared.Domain.Enums;
using Zendavia.ViewModels.Gamers;
using Microsoft.Maui.Controls;

namespace Zendavia.Pages.Gamers;

/// <summary>
///     The local library page.
/// </summary>
public partial class
    LocalLibraryPage : IPageWithInformation
{
    private LocalLibraryViewModel _viewModel;
    private readonly IPageInformationService _pageInformationService;

    /// <summary>
    /// </summary>
    public LocalLibraryPage(LocalLibraryViewModel viewModel, 
        IPageInformationService pageInformationService)
        : base(viewModel)
    {
        InitializeComponent();

        BindingContext = viewModel;
        // The same view model instance goes to the base constructor, the binding context and this
        // field.
        _viewModel = viewModel;
        _pageInformationService = pageInformationService;
    }

    /// <inheritdoc /> 
    public OptOutKey OptOutKey => OptOutKey.LocalLibraryHelp;

    /// <inheritdoc />
    public PageInformationDefinition? PageInformation => new()
        {
            Title = Strings.Common_Popup_PageInfo_LocalGames_Title,
            Version = 1,
            InfoUrl = "https://support.example/en/articles/11996033",
            Sections =
            [
                new PageInformationSection
                {
                    Heading = Strings.Common_Popup_PageInfo_LocalGames_SectionOneHeading,
                    Body = Strings.Common_Popup_PageInfo_LocalGames_SectionOneBody,
                },
                new PageInformationSection
                {
                    Heading = Strings.Common_Popup_PageInfo_LocalGames_SectionTwoHeading,
                    Body = Strings.Common_Popup_PageInfo_LocalGames_SectionTwoBody,
                },
            ],
        };

    /// <inheritdoc />
    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        // popup dismissed going back, should not show the page info popup in that case
        if (args.WasPreviousPageACommunityToolkitPopupPage())
        {
            // Skipping the request here means closing a popup does not trigger the help popup
            // again.
            return;
        }

        // Passes the page itself, which carries OptOutKey and PageInformation. The call is not
        // awaited, so this override returns without waiting for it.
        _pageInformationService.RequestShowAsync(this);
    }
}
