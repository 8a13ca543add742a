using Zendavia.Controls.Layout;
using Zendavia.Models.PageInformation;
using Zendavia.Models.Search.Gamers;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using System.Collections.Immutable;

namespace Zendavia.Pages.Gamers;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class HomePage : CoreContentPage, IPageWithInformation
{
    #region Constructor

    public HomePage(AccountManager accountManager,
                    ZendaviaApiClient client) : base(accountManager)
    {
        // Builds the compiled XAML tree; named controls stay null until this runs, so any setup
        // that touches them must come after it.
        InitializeComponent();
    }

    #endregion

    /// <summary>
    /// Reports this page to the app's page-context tracking through the shared
    /// GamerPageInformation.HomePage factory, so every instance identifies itself the same way.
    /// </summary>
    public PageInformationFactory PageInformationFactory => GamerPageInformation.HomePage;

    private sealed partial class LoadContext
    {
        public LoadContext()
        {
        }
    }
}
