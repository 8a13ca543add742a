using Zendavia.Pages.Gamers;
using Zendavia.ShellViewModels;
using Zendavia.StateManagement;
using Zendavia.ViewModels.Gamers;

namespace Zendavia.Tests.App;

[Collection(AppCollection.Name)]
public class StoreJobTests(BootedApp app) : IClassFixture<BootedApp>
{
    [Fact]
    public void A_search_lists_the_matching_games_and_a_result_opens_its_details_with_games_like_it()
    {
        var host = app.Host;
        app.SignIn("ada@zendavia.test", "Lantern#2024", "Ada");

        // The search bar sits in the shell, which the host does not show: the test runs its advanced search.
        host.Dispatcher.Run(() => { ((GamerShellViewModel)((Shell)host.Window.Page!).BindingContext).AdvancedSearchCommand.Execute("Lantern"); return true; });
        Assert.True(app.Until(() => host.Render().Contains("2 Games")), host.Render());
        var search = host.Dispatcher.Run(() => (GameSearchViewModel)((Shell)host.Window.Page!).CurrentPage.BindingContext);
        Assert.Equal(["Lantern Keeper", "Tidepool Lantern"], host.Dispatcher.Run(() => search.ZendaviaGamesSource.Select(card => card.Name).ToList()));

        // Result cards show their cover only, so the test clicks in the card's place.
        host.Dispatcher.Run(() => { search.ZendaviaGamesSource[1].NavigateToGameDetailsCommand.Execute(null); return true; });
        Assert.True(app.Until(() => host.Render().Contains("Don't show this again")), host.Render());
        host.Execute("tap Close");
        Assert.True(app.Until(() => host.CurrentPage is GameDetailsPage && host.Render().Contains("Tidepool Lantern")), host.Render());

        Assert.Equal("tapped", host.Execute("tap Might also like"));
        var details = host.Dispatcher.Run(() => (GameDetailsViewModel)((Shell)host.Window.Page!).CurrentPage.BindingContext);
        Assert.True(app.Until(() => host.Dispatcher.Run(() => details.RecommendedGames.Select(card => card.Name).SequenceEqual(["Lantern Keeper", "Gravel Rally 2"]))), host.Render());
    }
}
