using CommunityToolkit.Maui.Extensions;

using Zendavia.Controls.Layout;
using Zendavia.Models.PageInformation;
using Zendavia.Resources.Strings;
using Zendavia.Services;
using Zendavia.Shared.Domain.Enums;
using Zendavia.ViewModels.Gamers;

namespace Zendavia.Pages.Gamers;

public partial class LibraryPage : CoreContentPage, IPageWithInformation
{
    private readonly IPageInformationService _pageInformationService;

    public LibraryPage(IPageInformationService pageInformationService, LibraryViewModel viewModel) : base(viewModel)
    {
        InitializeComponent();
        BindingContext = viewModel;
        _pageInformationService = pageInformationService;
    }

    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        // Closing a CommunityToolkit popup navigates back to this page, so without this check the
        // information popup would be requested again each time another popup is dismissed.
        if (args.WasPreviousPageACommunityToolkitPopupPage()) return;
        // Not awaited, so navigation finishes without waiting for the popup request.
        _pageInformationService.RequestShowAsync(this, false);
    }

    /// <summary>
    /// Key under which the user's opt-out of this page's information popup is recorded.
    /// </summary>
    public OptOutKey OptOutKey => OptOutKey.PageInfoLibrary;

    /// <summary>
    /// Builds a new definition on every read, so each caller gets its own object with the two
    /// sections in display order.
    /// </summary>
    public PageInformationDefinition? PageInformation => new PageInformationDefinition
    {
        Title = Strings.Common_Popup_PageInfo_Library_Title,
        Version = 1,
        InfoUrl = "https://help.example/en/articles/11995457",
        Sections =
        [
            new PageInformationSection
            {
                Heading = Strings.Common_Popup_PageInfo_Library_SectionOneHeading,
                Body = Strings.Common_Popup_PageInfo_Library_SectionOneBody
            },

            new PageInformationSection
            {
                Heading = Strings.Common_Popup_PageInfo_Library_SectionTwoHeading,
                Body = Strings.Common_Popup_PageInfo_Library_SectionTwoBody
            }
        ]
    };
}
