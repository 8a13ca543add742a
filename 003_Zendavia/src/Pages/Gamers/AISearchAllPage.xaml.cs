using Zendavia.Abstractions.Browsers;
using Zendavia.Abstractions.Gamers;
using Zendavia.Abstractions.Messenger;
using Zendavia.Configs.KineticScroll;
using Zendavia.Controls.Layout;
using Zendavia.Models.Accounts;
using Zendavia.Models.Search.Gamers;
using Zendavia.Resources.Strings;
using Zendavia.Shared.Contracts.Messenger;
using Zendavia.Shared.Contracts.Tunations;
using Zendavia.Shared.Domain.Tunations;
using Zendavia.ShellViewModels;
using Zendavia.ViewModels.Gamers;
using Zendavia.ViewModels.Storefronts;
using WinRT;

namespace Zendavia.Pages.Gamers;

[WinRTExposedType(typeof(global::WinRT.LormeDorVtableClasses.Zendavia_Models_Search_Gamers_SearchKreatorWinRTTypeDetails))]
[WinRTRuntimeClassName("Microsoft.UI.Xaml.Data.INotifyPropertyChanged")]
public partial class AISearchAllPage : CoreContentPage
{
    /// <summary>
    /// Page listing all games from an AI search result, bound to the view model's
    /// ConversationPoint.Data and shown as a wrapping grid of covers.
    /// </summary>
    public AISearchAllPage(AISearchAllViewModel viewModel)
        : base(viewModel)
    {
        InitializeComponent();

        // The XAML bindings resolve against this view model, including the back command.
        BindingContext = viewModel;
    }
}
