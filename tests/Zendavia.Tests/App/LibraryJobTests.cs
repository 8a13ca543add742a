using Zendavia.Pages.Gamers;
using Zendavia.StateManagement;
using Zendavia.ViewModels.Library;

namespace Zendavia.Tests.App;

[Collection(AppCollection.Name)]
public class LibraryJobTests(BootedApp app) : IClassFixture<BootedApp>
{
    [Fact]
    public void The_library_lists_the_profiles_games_a_playlist_narrows_it_and_a_card_opens_the_games_details()
    {
        var host = app.Host;
        app.SignIn("ben@zendavia.test", "Gravel#2024", "Ben");

        host.Execute("tap Library");
        // The library's help popup shows first.
        Assert.True(app.Until(() => host.Render().Contains("Don't show this again")), host.Render());
        host.Execute("tap Close");
        Assert.True(app.Until(() => host.Render().Contains("Racing")), host.Render());
        var library = host.Dispatcher.Run(() => (LibraryViewModel)((LibraryPage)((Shell)host.Window.Page!).CurrentPage).BindingContext);
        Assert.True(app.Until(() => library.LibraryGamesSource.Select(card => card.Id).SequenceEqual([201L, 101L])), host.Render());

        Assert.Equal("tapped", host.Execute("tap Racing"));
        Assert.True(app.Until(() => library.LibraryGamesSource.Select(card => card.Id).SequenceEqual([201L])), host.Render());

        // A card shows its cover (stubs/ZendaviaApi/seed.json) and opens its game on a click.
        Assert.Equal("tapped", host.Execute("tap https://gravelworks.example/covers/gravel-rally-2.jpg"));
        // The details page asks for its help popup once the game is loaded.
        Assert.True(app.Until(() => host.Render().Contains("Don't show this again")), host.Render());
        host.Execute("tap Close");
        Assert.True(app.Until(() => host.CurrentPage is GameDetailsPage && host.Render().Contains("Gravel Rally 2")), host.Render());
    }
}
