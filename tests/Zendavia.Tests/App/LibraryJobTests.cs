using Zendavia.Pages.Gamers;
using Zendavia.StateManagement;
using Zendavia.ViewModels.Gamers;
using Zendavia.ViewModels.Library;

namespace Zendavia.Tests.App;

[Collection(AppCollection.Name)]
public class LibraryJobTests(BootedApp app) : IClassFixture<BootedApp>
{
    /// <summary>Signs Ben in (once per app), clicks a navbar tab and waits out its help popup.</summary>
    void Open(string tab)
    {
        var host = app.Host;
        if (!host.Services.GetRequiredService<IUserSession>().IsAuthenticated)
            app.SignIn("ben@zendavia.test", "Gravel#2024", "Ben");
        Assert.Equal("tapped", host.Execute($"tap {tab}"));
        Assert.True(app.Until(() => host.Render().Contains("Don't show this again")), host.Render());
        host.Execute("tap Close");
    }

    /// <summary>Clicks a card by its cover and waits for the game's details (after their help popup).</summary>
    void OpenDetails(string cover, string name)
    {
        var host = app.Host;
        Assert.Equal("tapped", host.Execute($"tap {cover}"));
        Assert.True(app.Until(() => host.Render().Contains("Don't show this again")), host.Render());
        host.Execute("tap Close");
        Assert.True(app.Until(() => host.CurrentPage is GameDetailsPage && host.Render().Contains(name)), host.Render());
    }

    T Page<T>() => app.Host.Dispatcher.Run(() => (T)((Shell)app.Host.Window.Page!).CurrentPage.BindingContext);

    [Fact]
    public void The_library_lists_the_profiles_games_a_playlist_narrows_it_a_saved_one_is_deleted_from_its_row_and_a_card_opens_the_games_details()
    {
        var host = app.Host;
        Open("Library");
        Assert.True(app.Until(() => host.CurrentPage is LibraryPage && host.Render().Contains("Racing")), host.Render());
        var library = Page<LibraryViewModel>();
        Assert.True(app.Until(() => library.LibraryGamesSource.Select(card => card.Id).SequenceEqual([201L, 101L])), host.Render());

        Assert.Equal("tapped", host.Execute("tap Racing"));
        Assert.True(app.Until(() => library.LibraryGamesSource.Select(card => card.Id).SequenceEqual([201L])), host.Render());

        // The filter panel saves the playlist; its row shows the trash button while the pointer is over it.
        Assert.Equal("tapped", host.Execute("tap OpenFilterPopup_Button"));
        Assert.True(app.Until(() => host.Render().Contains("Save filter")), host.Render());
        host.Execute("tap Save filter");
        host.Execute("type Filter name=Dusty roads");
        host.Execute("tap Save");
        host.Execute("tap X");
        Assert.True(app.Until(() => host.Render().Contains("Dusty roads")), host.Render());
        Assert.DoesNotContain("Delete playlist", host.Render());
        Assert.Equal("hovered", host.Execute("hover Dusty roads"));
        Assert.Equal("tapped", host.Execute("tap DeleteFilter_Btn"));
        Assert.True(app.Until(() => host.Render().Contains("Are sure delete playlist Dusty roads")), host.Render());
        host.Execute("tap Yes");
        Assert.True(app.Until(() => host.Render() is var screen && screen.Contains("Kurated playlists") && !screen.Contains("Dusty roads")), host.Render());

        // A card shows its cover (stubs/ZendaviaApi/seed.json) and opens its game on a click.
        OpenDetails("https://gravelworks.example/covers/gravel-rally-2.jpg", "Gravel Rally 2");
    }

    [Fact]
    public void The_stream_tab_lists_the_games_with_a_streaming_source_a_playlist_narrows_it_and_a_card_opens_the_games_details()
    {
        var host = app.Host;
        Open("Stream");
        // Lantern Keeper streams on GeForce NOW and Gravel Rally 2 on Xbox Cloud; Tidepool Lantern streams nowhere.
        Assert.True(app.Until(() => host.CurrentPage is StreamingLibraryPage && host.Render().Contains("Racing")), host.Render());
        var stream = Page<StreamingLibraryViewModel>();
        Assert.True(app.Until(() => stream.LibraryGamesSource.Select(card => card.Id).SequenceEqual([201L, 102L])), host.Render());

        Assert.Equal("tapped", host.Execute("tap Racing"));
        Assert.True(app.Until(() => stream.LibraryGamesSource.Select(card => card.Id).SequenceEqual([201L])), host.Render());

        OpenDetails("https://gravelworks.example/covers/gravel-rally-2.jpg", "Gravel Rally 2");
    }
}
