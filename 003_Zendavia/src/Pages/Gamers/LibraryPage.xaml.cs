/*
 * Sets up the library page by passing the view model to the base page and also setting it as the
 * binding context. It marks column 1 as the page content column and applies controller host
 * navigation without locking the leading column. It also supplies help content for the page, opted
 * out through OptOutKey.LibraryHelp.
 */
using CommunityToolkit.Maui.Extensions;

using Zendavia.Controls.Layout;
using Zendavia.Focus;
using Zendavia.Models.PageInformation;
using Zendavia.Resources.Strings;
using Zendavia.Services;
using Zendavia.Shared.Domain.Enums;
using Zendavia.ViewModels.Gamers;
using Zendavia.ViewModels.Library;

namespace Zendavia.Pages.Gamers;

public partial class LibraryPage : CoreContentPage, IPageWithInformation
{
    private readonly IPageInformationService _pageInformationService;

    public LibraryPage(IPageInformationService pageInformationService, LibraryViewModel viewModel) : base(viewModel)
    {
        InitializeComponent();
        PageContentColumn = 1;
        BindingContext = viewModel;
        _pageInformationService = pageInformationService;

        // This runs after InitializeComponent, so the XAML-built content exists when navigation is
        // applied.
        ControllerHostNavigation.ApplyControllerHostNavigationToContentPage(this, lockLeadingColumn: false);
    }

    public OptOutKey OptOutKey => OptOutKey.LibraryHelp;

    /// <summary>
    /// A new definition is built on every read of this property.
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
