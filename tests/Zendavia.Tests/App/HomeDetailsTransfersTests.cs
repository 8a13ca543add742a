using Zendavia.Pages.Gamers;
using Zendavia.Shells.Abstractions;
using Zendavia.StateManagement;
using Zendavia.ViewModels.Gamers;
using Zendavia.ViewModels.Popups;

namespace Zendavia.Tests.App;

/// <summary>Home's sections and the details page's Mods panel, as Ada.</summary>
[Collection(AppCollection.Name)]
public class HomeDetailsTransfersTests(BootedApp app) : IClassFixture<BootedApp>
{
    /// <summary>Signs Ada in (once per app) and shows home's featured section, loaded.</summary>
    void Home()
    {
        var host = app.Host;
        if (!host.Services.GetRequiredService<IUserSession>().IsAuthenticated)
            app.SignIn("ada@zendavia.test", "Lantern#2024", "Ada");
        app.HomeNav();
        Assert.True(app.Until(() => host.CurrentPage is HomePage && host.Render().Contains("Featured kollection\nFeatured\n[tap] Tidepool Lantern\n[tap] Gravel Rally 2\n")), host.Render());
    }

    /// <summary>Clicks what shows the text, once it shows.</summary>
    void Tap(string text)
    {
        Assert.True(app.Until(() => app.Host.Render().Contains(text)), app.Host.Render());
        Assert.Equal("tapped", app.Host.Execute($"tap {text}"));
    }

    /// <summary>Closes the help popup the page shows as it appears, once it shows, and waits for the page to show the text.</summary>
    void PastHelp(string text)
    {
        Assert.True(app.Until(() => app.Host.Render().Contains("Don't show this again")), app.Host.Render());
        app.Host.Execute("tap Close");
        Assert.True(app.Until(() => !app.Host.Render().Contains("Don't show this again") && app.Host.Render().Contains(text)), app.Host.Render());
    }

    [Fact]
    public void Home_shows_the_section_of_its_tab_and_a_game_card_makes_it_the_active_game_whose_details_open()
    {
        Home();
        var host = app.Host;
        // Kai's box; Ada has no Zendavia+, so none of its queries.
        Assert.Contains("Ask anything Kai\n[entry] Explore AI: \n[tap] Explore AI\n[button] Featured\n", host.Render());

        // A featured card makes its game the active one.
        Tap("Gravel Rally 2");
        Assert.True(app.Until(() => host.Render().Contains("[tap] Gravel Rally 2\nGravel Rally 2\n[button] Details")), host.Render());

        // Each tab shows its section alone: the running event, the suggested games, the library's, the favorite apps.
        Tap("Event");
        Assert.True(app.Until(() => host.Render().Contains("Lantern Week\n[tap] Tidepool Lantern\n[tap] Lantern Keeper\nTidepool Lantern\n[button] Details")), host.Render());
        Assert.DoesNotContain("Featured kollection", host.Render());
        Tap("Lantern Keeper");
        Assert.True(app.Until(() => host.Render().Contains("[tap] Lantern Keeper\nLantern Keeper\n[button] Details")), host.Render());
        Tap("Suggested games");
        Assert.True(app.Until(() => host.Render().Contains("Recommended games\n[tap] Gravel Rally 2\n[tap] Home_Nav")), host.Render());
        Tap("Continue playing");
        Assert.True(app.Until(() => host.Render().Contains("Continue playing\n[tap] Lantern Keeper\n[tap] Tidepool Lantern\n[tap] Library\n")), host.Render());
        Tap("Favorite apps");
        Assert.True(app.Until(() => host.Render().Contains("Favorite apps\n[tap] Lanternfish Studio\n[tap] Home_Nav")), host.Render());

        // Back on the featured section, the active game's details open.
        Tap("Featured");
        Assert.True(app.Until(() => host.Render().Contains("Gravel Rally 2\n[button] Details")), host.Render());
        Tap("Details");
        PastHelp("[button] Back\nGravel Rally 2\n");
        Assert.IsType<GameDetailsPage>(host.CurrentPage);
        // The seed gives it no background: its image stands in.
        var details = (GameDetailsViewModel)host.CurrentPage!.BindingContext;
        Assert.Equal("https://gravelworks.example/media/gravel-rally-2-forest-stage.jpg", host.Dispatcher.Run(() => details.ActiveGame?.Background));
    }

    [Fact]
    public void The_mods_panel_is_behind_zendavia_plus_and_its_mods_load_with_the_details()
    {
        Home();
        var host = app.Host;
        // Gravel Rally 2 supports mods in stubs/ZendaviaApi/seed.json.
        Tap("Gravel Rally 2");
        Assert.True(app.Until(() => host.Render().Contains("Gravel Rally 2\n[button] Details")), host.Render());
        Tap("Details");
        PastHelp("[button] Mods\n");
        var details = (GameDetailsViewModel)host.CurrentPage!.BindingContext;
        Assert.DoesNotContain("Latest mods", host.Render());

        // Ada is no member: the Mods tab shows the Zendavia+ popup, which answers unpaid, and stays closed.
        Tap("Mods");
        var shell = host.Dispatcher.Run(() => (AppShellBase)host.Window.Page!);
        Assert.True(app.Until(() => host.Dispatcher.Run(() => shell.ActivePopup?.BindingContext) is ZendaviaPlusPopupViewModel), host.Render());
        host.Execute("back");
        Assert.True(app.Until(() => host.Dispatcher.Run(() => !shell.IsPopupOpen)), host.Render());
        Assert.Equal(GameDetailsViewModel.Focus.Information, host.Dispatcher.Run(() => details.PageFocus));
        Assert.DoesNotContain("Latest mods", host.Render());

        // The view model loaded the game's mods from the backend for the panel a member opens.
        Assert.True(app.Until(() => host.Dispatcher.Run(() => details.LatestMods.Count == 2 && details.PopularMods.Count == 2)), host.Render());
        Assert.Equal(["Quiet Co-driver", "Snow Stages"], host.Dispatcher.Run(() => details.PopularMods.Select(mod => mod.Name).Order().ToList()));
    }
}
