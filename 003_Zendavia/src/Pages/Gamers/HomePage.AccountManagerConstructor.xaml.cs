/*
 * Builds the gamer home page: the constructor hands the account manager to the base page and loads
 * the page's XAML, and a property supplies the gamer page-information factory for this page.
 */
using Zendavia.Api.Client;
using Zendavia.Common.Features.ZendaviaAccounts.Implementation;
using Zendavia.Common.Features.Navigation.Implementation;
using Zendavia.Controls.Gamers.Cards;
using Zendavia.Controls.Layout;
using Zendavia.Models.PageInformation;
using Zendavia.Models.PageInformation.Gamers;
using Zendavia.Models.Search.Gamers;
using Zendavia.Models.SharedZendaviaCore;
using LormeDor.Core.Abstractions.Pages;
using LormeDor.Core.Pages.Implementation;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using System.Collections.Immutable;

namespace Zendavia.Pages.Gamers;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class HomePage : CoreContentPage, IPageWithInformation
{
    #region Constructor

    /// <summary>
    /// The account manager is passed straight to the base constructor, which runs before the body.
    /// </summary>
    public HomePage(AccountManager accountManager,
                    ZendaviaApiClient client) : base(accountManager)
    {
        // Creates the controls declared in the XAML.
        InitializeComponent();
    }

    #endregion

    /// <summary>
    /// Expression-bodied, so GamerPageInformation.HomePage is read on each access rather than
    /// cached.
    /// </summary>
    public PageInformationFactory PageInformationFactory => GamerPageInformation.HomePage;
}
