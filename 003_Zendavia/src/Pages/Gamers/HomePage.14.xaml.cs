using Zendavia.Clients;
using Zendavia.Controls.Layout;
using Zendavia.Models.Accounts;
using Zendavia.Models.Accounts.Inventories;
using Zendavia.Models.PageInformation;
using Zendavia.Models.Search;
using Zendavia.Models.Utils.ItemCollection;
using Zendavia.ViewModels.Gamers;
using Refit;

namespace Zendavia.Pages.Gamers;

public partial class HomePage : CoreContentPage, IPageWithInformation
{
    /// <summary>
    /// Builds a new record on every read, so the title and help text follow the current Strings
    /// values; the subtitle is always empty.
    /// </summary>
    public PageInformation PageInformation => new PageInformation(
        Title: Strings.Home_PageInformation_Title,
        SubTitle: "",
        HelpText: Strings.Home_PageInformation_HelpText
    );

    HomeViewModel viewModel;


}
