using Zendavia.Controls.CustomControls;
using Zendavia.Pages.Gamers;
using Zendavia.ShellViewModels;
using Zendavia.StateManagement;
using Zendavia.ViewModels.Gamers;

namespace Zendavia.Tests.App;

[Collection(AppCollection.Name)]
public class StoreJobTests(BootedApp app) : IClassFixture<BootedApp>
{
    void SignIn()
    {
        if (!app.Host.Services.GetRequiredService<IUserSession>().IsAuthenticated)
            app.SignIn("ada@zendavia.test", "Lantern#2024", "Ada");
    }

    /// <summary>Waits out the details page's help popup and for the named game.</summary>
    void DetailsOf(string name)
    {
        Assert.True(app.Until(() => app.Host.Render().Contains("Don't show this again")), app.Host.Render());
        app.Host.Execute("tap Close");
        Assert.True(app.Until(() => app.Host.CurrentPage is GameDetailsPage && app.Host.Render().Contains($"\n{name}\n")), app.Host.Render());
    }

    [Fact]
    public void The_shells_search_bar_lists_the_matching_games_and_its_full_search_opens_a_results_details()
    {
        var host = app.Host;
        SignIn();

        Assert.Equal("tapped", host.Execute("tap Search_Nav"));
        // A word no game has finds nothing; the quick results are the games matching the word.
        Assert.Equal("typed", host.Execute("type Search_Entry=zzq"));
        Assert.True(app.Until(() => host.Render().Contains("No results found")), host.Render());
        Assert.Equal("typed", host.Execute("type Search_Entry=lantern"));
        Assert.True(app.Until(() => host.Render().Contains("[tap] Lantern Keeper\n[tap] Tidepool Lantern\n[button] View all games")), host.Render());

        // Enter opens the full search.
        Assert.Equal("entered", host.Execute("enter Search_Entry"));
        Assert.True(app.Until(() => host.CurrentPage is GameSearchPage && host.Render().Contains("2 Games")), host.Render());
        var search = host.Dispatcher.Run(() => (GameSearchViewModel)((Shell)host.Window.Page!).CurrentPage.BindingContext);
        Assert.Equal(["Lantern Keeper", "Tidepool Lantern"], host.Dispatcher.Run(() => search.ZendaviaGamesSource.Select(card => card.Name).ToList()));

        Assert.Equal("tapped", host.Execute("tap SearchResult_Tidepool Lantern"));
        DetailsOf("Tidepool Lantern");
    }

    [Fact]
    public void Game_details_open_a_medium_in_the_viewer_toggle_the_bookmark_and_list_games_like_it()
    {
        var host = app.Host;
        SignIn();
        // Home's featured kollection starts on Tidepool Lantern.
        if (host.CurrentPage is not HomePage)
            host.Execute("tap Home_Nav");
        Assert.True(app.Until(() => host.Render().Contains("Tidepool Lantern\n[button] Details")), host.Render());
        host.Execute("tap Details");
        DetailsOf("Tidepool Lantern");

        // The game has two media in stubs/ZendaviaApi/seed.json; the second opens the shell's viewer on it.
        Assert.Equal("tapped", host.Execute("tap https://lanternfish.example/media/tidepool-lantern-shore.jpg"));
        var shell = host.Dispatcher.Run(() => (GamerShellViewModel)((Shell)host.Window.Page!).BindingContext);
        Assert.True(app.Until(() => host.Dispatcher.Run(() => shell.ViewMedia && shell.MediaCollection?.Count == 2)), host.Render());
        var viewer = host.Dispatcher.Run(() => ((IVisualTreeElement)host.Window.Page!).GetVisualTreeDescendants().OfType<CustomGameMediaPopup>().Single());
        Assert.Equal("https://lanternfish.example/media/tidepool-lantern-shore.jpg", host.Dispatcher.Run(() => viewer.SelectedMedia?.Medium));
        host.Execute("tap MediaViewer_Close_Button");
        Assert.False(host.Dispatcher.Run(() => shell.ViewMedia));

        Assert.DoesNotContain("\nBookmarked\n", host.Render());
        Assert.Equal("tapped", host.Execute("tap Bookmark"));
        Assert.True(app.Until(() => host.Render().Contains("\nBookmarked\n")), host.Render());
        host.Execute("tap Bookmark");
        Assert.True(app.Until(() => !host.Render().Contains("\nBookmarked\n")), host.Render());

        Assert.Equal("tapped", host.Execute("tap Might also like"));
        Assert.True(app.Until(() => host.Render().Contains("[tap] SearchResult_Lantern Keeper\n[tap] SearchResult_Gravel Rally 2\n")), host.Render());
    }
}
