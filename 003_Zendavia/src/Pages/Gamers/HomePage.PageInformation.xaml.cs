using Zendavia.Clients;
using Zendavia.Controls.Layout;
using Zendavia.Models.Accounts;
using Zendavia.Models.Accounts.Inventories;
using Zendavia.Models.PageInformation;
using Zendavia.Models.Search;
using Zendavia.Resources.Strings;
using Zendavia.Shared.Domain.Enums;
using Zendavia.ViewModels.Gamers;
using Refit;

namespace Zendavia.Pages.Gamers;

public partial class HomePage : CoreContentPage, IPageWithInformation
{
    public OptOutKey OptOutKey => OptOutKey.HubHelp;

    /// <summary>
    /// Builds a new record on every read, so the title and help text follow the current Strings
    /// values; the section heading is always empty.
    /// </summary>
    public PageInformationDefinition PageInformation => new PageInformationDefinition
    {
        Title = Strings.Home_PageInformation_Title,
        Version = 1,
        Sections =
        [
            new PageInformationSection
            {
                Heading = "",
                Body = Strings.Home_PageInformation_HelpText
            }
        ]
    };

    HomeViewModel viewModel;


}
