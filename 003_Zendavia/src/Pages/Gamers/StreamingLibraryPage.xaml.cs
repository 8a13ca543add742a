/*
 * Shows a streaming library page bound to its view model and, except when returning from a popup,
 * hands itself to the page information service, which can read its opt-out key and help sections.
 */
using Zendavia.Controls.Layout;
using Zendavia.Filtering;
using Zendavia.Models.PageInformation;
using Zendavia.Services;
using Zendavia.Utilities.Observables;
using Zendavia.ViewModels.Library;
using Zendavia.ViewModels.Gamers;
using Microsoft.Maui.Layouts;
using CommunityToolkit.Maui.Extensions;

namespace Zendavia.Pages.Gamers;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class StreamingLibraryPage : CoreContentPage, IPageWithInformation
{
    public StreamingLibraryPage(IPageInformationService pageInformationService,
                                StreamingLibraryViewModel viewModel) : base(viewModel)
    {
        InitializeComponent();
        // The same view model goes to the base constructor and becomes the binding context for the
        // XAML bindings.
        BindingContext = viewModel;
        _pageInformationService = pageInformationService;
    }

    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        // Returning from a Community Toolkit popup also raises this event, so this check keeps the
        // request from repeating after a popup closes.
        if (args.WasPreviousPageACommunityToolkitPopupPage())
            return;
        // The returned task is not awaited, so OnNavigatedTo returns without waiting for it.
        _pageInformationService.RequestShowAsync(this);
    }

    public Shared.Domain.Enums.OptOutKey OptOutKey => Shared.Domain.Enums.OptOutKey.StreamingLibraryHelp;

    /// <summary>
    /// A new definition with two localized sections is built on every read.
    /// </summary>
    public PageInformationDefinition PageInformation => new()
    {
        Title = Zendavia.Resources.Strings.Strings.Common_Popup_PageInfo_Stream_Title,
        Version = 1,
        InfoUrl = "https://help.vendor.example/en/articles/11996737",
        Sections =
        [
            new PageInformationSection
            {
                Heading = Zendavia.Resources.Strings.Strings.Common_Popup_PageInfo_Stream_SectionOneHeading,
                Body = Zendavia.Resources.Strings.Strings.Common_Popup_PageInfo_Stream_SectionOneBody
            },
            new PageInformationSection
            {
                Heading = Zendavia.Resources.Strings.Strings.Common_Popup_PageInfo_Stream_SectionTwoHeading,
                Body = Zendavia.Resources.Strings.Strings.Common_Popup_PageInfo_Stream_SectionTwoBody
            }
        ]
    };

    private readonly IPageInformationService _pageInformationService;
}
