using Zendavia.Controls.CustomControls;
using Zendavia.Pages;
using Zendavia.Pages.Gamers;
using Zendavia.ShellViewModels;
using Zendavia.StateManagement;
using Zendavia.ViewModels.Gamers;

namespace Zendavia.Tests.App;

[Collection(AppCollection.Name)]
public class StoreJobTests(BootedApp app) : IClassFixture<BootedApp>
{
    IUserSession Session => app.Host.Services.GetRequiredService<IUserSession>();

    /// <summary>Signs the gamer in (signing another out first) and shows home's featured section.</summary>
    void SignIn(string email, string password, string profile)
    {
        if (Session.CurrentUser?.Email != email)
        {
            SignOut();
            app.SignIn(email, password, profile);
        }
        app.HomeNav();
        Assert.True(app.Until(() => app.Host.CurrentPage is HomePage && app.Host.Render().Contains("Tidepool Lantern\n[button] Details")), app.Host.Render());
    }

    /// <summary>Logs out from the account menu the shell shows (the gamer's profile button or the admin's icon).</summary>
    void SignOut()
    {
        if (!Session.IsAuthenticated)
            return;
        if (!app.Host.Render().Contains("[tap] Log out"))
            app.Host.Execute(app.Host.Render().Contains("[tap] Profile_Nav") ? "tap Profile_Nav" : "tap Icon_Btn");
        Assert.True(app.Until(() => app.Host.Render().Contains("[tap] Log out")), app.Host.Render());
        app.Host.Execute("tap Log out");
        Assert.True(app.Until(() => !Session.IsAuthenticated && app.Host.CurrentPage is LoginPage), app.Host.Render());
    }

    /// <summary>Closes the help popup the details page shows as it appears, once it shows, and waits for the named game.</summary>
    void DetailsOf(string name)
    {
        Assert.True(app.Until(() => app.Host.Render().Contains("Don't show this again")), app.Host.Render());
        app.Host.Execute("tap Close");
        Assert.True(app.Until(() => app.Host.CurrentPage is GameDetailsPage && app.Host.Render().Contains($"[button] Back\n{name}\n")), app.Host.Render());
    }

    [Fact]
    public void The_shells_search_bar_lists_the_matching_games_and_its_full_search_opens_a_results_details()
    {
        var host = app.Host;
        SignIn("ada@zendavia.test", "Lantern#2024", "Ada");

        Assert.Equal("tapped", host.Execute("tap Search_Nav"));
        // A word no game has finds nothing; the quick results are the games matching the word.
        Assert.Equal("typed", host.Execute("type Search_Entry=zzq"));
        Assert.True(app.Until(() => host.Render().Contains("No results found")), host.Render());
        // Emptying the bar clears what it listed, and the next word's results still reach it.
        Assert.Equal("typed", host.Execute("type Search_Entry="));
        Assert.True(app.Until(() => !host.Render().Contains("No results found")), host.Render());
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
    public void Game_details_open_a_medium_in_the_viewer_and_switch_between_the_information_and_games_like_it()
    {
        var host = app.Host;
        SignIn("ada@zendavia.test", "Lantern#2024", "Ada");
        // Home's featured kollection starts on Tidepool Lantern.
        host.Execute("tap Details");
        DetailsOf("Tidepool Lantern");
        // The information tab: the description, the makers, the release day and the genres.
        Assert.Contains("[button] Might also like\nA slow puzzle adventure: light the tidepools, raise the water, find the way out.\nLanternfish Studio\nLanternfish Studio\n", host.Render());
        Assert.Contains("Genres\nAdventure\nPuzzle\n", host.Render());

        // The game has two media in stubs/ZendaviaApi/seed.json; the second opens the shell's viewer on it.
        Assert.Equal("tapped", host.Execute("tap https://lanternfish.example/media/tidepool-lantern-shore.jpg"));
        var shell = host.Dispatcher.Run(() => (GamerShellViewModel)((Shell)host.Window.Page!).BindingContext);
        Assert.True(app.Until(() => host.Dispatcher.Run(() => shell.ViewMedia && shell.MediaCollection?.Count == 2)), host.Render());
        var viewer = host.Dispatcher.Run(() => ((IVisualTreeElement)host.Window.Page!).GetVisualTreeDescendants().OfType<CustomGameMediaPopup>().Single());
        Assert.Equal("https://lanternfish.example/media/tidepool-lantern-shore.jpg", host.Dispatcher.Run(() => viewer.SelectedMedia?.Medium));
        host.Execute("tap MediaViewer_Close_Button");
        Assert.False(host.Dispatcher.Run(() => shell.ViewMedia));

        // Might also like shows the games like it in place of the information.
        Assert.Equal("tapped", host.Execute("tap Might also like"));
        Assert.True(app.Until(() => host.Render().Contains("[tap] SearchResult_Lantern Keeper\n[tap] SearchResult_Gravel Rally 2\n")), host.Render());
        Assert.DoesNotContain("A slow puzzle adventure", host.Render());
        Assert.Equal("tapped", host.Execute("tap Information"));
        Assert.True(app.Until(() => host.Render().Contains("A slow puzzle adventure") && !host.Render().Contains("SearchResult_")), host.Render());
    }

    [Fact]
    public void Kai_answers_a_question_about_the_game_on_its_details_page_once_the_zendavia_plus_switch_is_on()
    {
        var host = app.Host;
        SignIn("ada@zendavia.test", "Lantern#2024", "Ada");
        host.Execute("tap Details");
        DetailsOf("Tidepool Lantern");
        // The switch is off: no Kai on the page.
        Assert.DoesNotContain("Ask Kai", host.Render());

        ZendaviaPlusSwitch();
        try
        {
            SignIn("ada@zendavia.test", "Lantern#2024", "Ada");
            host.Execute("tap Details");
            DetailsOf("Tidepool Lantern");
            Assert.True(app.Until(() => host.Render().Contains("Ask Kai\nKnows everything Kai\n[button] Best starting strat\n")), host.Render());
            // Ada has no Zendavia+: the page offers it.
            Assert.Contains("Unlimited chat\n[button] Unlock plus\n", host.Render());

            // A question about the game: Kai tells of it, then of the other games its words match.
            host.Execute("type GameDetails_Ai_Entry=is it cozy or competitive?");
            Assert.Equal("entered", host.Execute("enter GameDetails_Ai_Entry"));
            Assert.True(app.Until(() => host.Render().Contains("Ask Kai\nis it cozy or competitive?\nTidepool Lantern (Adventure, Puzzle, Cozy, Pixel art, Single player): A slow puzzle adventure: light the tidepools, raise the water, find the way out. It is cozy. Other games for cozy, competitive: Gravel Rally 2")), host.Render());
            // The suggested questions give way to the conversation.
            Assert.DoesNotContain("[button] Best starting strat", host.Render());
        }
        finally
        {
            ZendaviaPlusSwitch();
        }
    }

    /// <summary>Signs the admin in and flips the ZendaviaPlus feature flag (the flags page's first switch); a gamer's session reads it at sign-in.</summary>
    void ZendaviaPlusSwitch()
    {
        var host = app.Host;
        SignOut();
        host.Execute("type Email_Entry=admin@zendavia.test");
        host.Execute("type Password_Entry=Beacon#2024");
        host.Execute("tap Log in");
        Assert.True(app.Until(() => host.Render().Contains("[tap] Feature Flags")), host.Render());
        host.Execute("tap Feature Flags");
        Assert.True(app.Until(() => host.Render().Contains("[item] ZendaviaPlus\n[item] Master switch for Zendavia Plus.\n")), host.Render());
        var flag = ((Zendavia.ViewModels.Admins.AdminFeatureFlagsViewModel)host.CurrentPage!.BindingContext).FeatureFlags[0];
        Assert.Equal("ZendaviaPlus", flag.Name);
        var was = flag.PersistedIsEnabled;
        host.Execute("tap switch");
        // The page keeps the new value once the backend has it.
        Assert.True(app.Until(() => flag.PersistedIsEnabled != was), host.Render());
        SignOut();
    }
}
