using Zendavia.Models;
using Zendavia.Models.Kollections;
using Zendavia.Models.Transfers;
using Zendavia.Mvvm;
using Zendavia.Pages;
using Zendavia.Pages.Gamers;
using Zendavia.Pages.Organizations;
using Zendavia.Services;
using Zendavia.Services.Accounts;
using Zendavia.Services.StateManagement;
using Zendavia.Shells.Abstractions;
using Zendavia.ShellViewModels;
using Zendavia.StateManagement;
using Zendavia.ViewModels.Gamers;
using Zendavia.ViewModels.Kollections;
using Zendavia.ViewModels.Popups;

namespace Zendavia.Tests.App;

/// <summary>Home's featured kollection and event, the details page's Mods panel, the Transfers page and UserContentPage's parts.</summary>
[Collection(AppCollection.Name)]
public class HomeDetailsTransfersTests(BootedApp app) : IClassFixture<BootedApp>
{
    /// <summary>Signs Ada in (once per app) and shows the home page, loaded.</summary>
    HomeViewModel Home()
    {
        var host = app.Host;
        if (!host.Services.GetRequiredService<IUserSession>().IsAuthenticated)
            app.SignIn("ada@zendavia.test", "Lantern#2024", "Ada");
        host.Dispatcher.Run(async () =>
        {
            await Shell.Current.Navigation.PopToRootAsync(false);
            return 0;
        });
        Assert.True(app.Until(() => host.CurrentPage is HomePage { BindingContext: HomeViewModel { Initialized: true } }), host.Render());
        return host.Dispatcher.Run(() => (HomeViewModel)Shell.Current.CurrentPage.BindingContext);
    }

    /// <summary>Opens a game's details from home, as a featured card's details button does, past the page's help popup.</summary>
    GameDetailsViewModel OpenDetails(HomeViewModel home, long gameId, string name)
    {
        var host = app.Host;
        host.Dispatcher.Run(() => { home.NavigateToGameDetailsPageCommand.Execute(gameId); return 0; });
        Assert.True(app.Until(() => host.Render().Contains("Don't show this again")), host.Render());
        host.Execute("tap Close");
        Assert.True(app.Until(() => host.CurrentPage is GameDetailsPage && host.Render().Contains($"\n{name}\n")), host.Render());
        return host.Dispatcher.Run(() => (GameDetailsViewModel)Shell.Current.CurrentPage.BindingContext);
    }

    T Run<T>(Func<T> action) => app.Host.Dispatcher.Run(action);

    [Fact]
    public void Home_shows_the_featured_kollection_and_a_games_card_makes_it_the_active_game_whose_details_open()
    {
        var home = Home();
        var host = app.Host;
        // The stub's featured kollection is its featured games in order; the first is active.
        Assert.True(app.Until(() => host.Render().Contains("Featured kollection\nFeatured\n[tap] Tidepool Lantern\n[tap] Gravel Rally 2\nTidepool Lantern\n[button] Details")), host.Render());

        var gravel = Run(() => home.FeaturedKollection!.Games.Single(game => game.Name == "Gravel Rally 2"));
        Run(() => gravel.IsPaneOpened = true);
        Assert.Equal("tapped", host.Execute("tap Gravel Rally 2"));
        Assert.True(app.Until(() => host.Render().Contains("[tap] Gravel Rally 2\nGravel Rally 2\n[button] Details")), host.Render());
        // The page's change callback closes the newly active game's pane.
        Assert.False(Run(() => gravel.IsPaneOpened));

        Assert.Equal("tapped", host.Execute("tap Details"));
        Assert.True(app.Until(() => host.Render().Contains("Don't show this again")), host.Render());
        host.Execute("tap Close");
        Assert.True(app.Until(() => host.CurrentPage is GameDetailsPage && host.Render().Contains("\nGravel Rally 2\n")), host.Render());
    }

    [Fact]
    public void Home_shows_the_running_event_and_an_event_games_card_makes_it_the_active_event_game()
    {
        var home = Home();
        var host = app.Host;
        // stubs/ZendaviaApi/seed.json runs "Lantern Week" with one kollection of two games.
        Assert.True(app.Until(() => host.Render().Contains("Lantern Week\n[tap] Tidepool Lantern\n[tap] Lantern Keeper\nTidepool Lantern\n[button] Details")), host.Render());
        Assert.Same(Run(() => home.KollectionSet!.Kollection.Games), Run(() => home.Events));

        var keeper = Run(() => home.Events!.Single(game => game.Name == "Lantern Keeper"));
        Run(() => keeper.IsPaneOpened = true);
        Assert.Equal("tapped", host.Execute("tap Lantern Keeper"));
        Assert.True(app.Until(() => host.Render().Contains("[tap] Lantern Keeper\nLantern Keeper\n[button] Details")), host.Render());
        Assert.False(Run(() => keeper.IsPaneOpened));
    }

    [Fact]
    public void The_mods_panel_is_behind_zendavia_plus_and_its_mods_load_with_the_details()
    {
        var host = app.Host;
        // Gravel Rally 2 supports mods in stubs/ZendaviaApi/seed.json.
        var details = OpenDetails(Home(), 201, "Gravel Rally 2");
        Assert.Contains("[button] Mods\n", host.Render());
        Assert.DoesNotContain("Latest mods", host.Render());

        // Ada is no member: the Mods tab shows the Zendavia+ popup, which answers unpaid, and stays closed.
        Assert.Equal("tapped", host.Execute("tap Mods"));
        var shell = Run(() => (AppShellBase)host.Window.Page!);
        Assert.True(app.Until(() => Run(() => shell.ActivePopup?.BindingContext) is ZendaviaPlusPopupViewModel), host.Render());
        Run(() => { ((ZendaviaPlusPopupViewModel)shell.ActivePopup!.BindingContext).CancelCommand.Execute(null); return 0; });
        Assert.True(app.Until(() => Run(() => !shell.IsPopupOpen)), host.Render());
        Assert.Equal(GameDetailsViewModel.Focus.Information, Run(() => details.PageFocus));
        Assert.DoesNotContain("Latest mods", host.Render());

        // The view model loaded the game's mods from the backend for the panel a member opens.
        Assert.True(app.Until(() => Run(() => details.LatestMods.Count == 2 && details.PopularMods.Count == 2)), host.Render());
        Assert.Equal(["Quiet Co-driver", "Snow Stages"], Run(() => details.PopularMods.Select(mod => mod.Name).Order().ToList()));
    }

    [Fact]
    public void The_transfers_page_shows_the_current_download_and_the_uploads_in_its_upload_rows()
    {
        Home();
        var host = app.Host;
        var transfers = host.Services.GetRequiredService<ITransferService>().Transfers;
        Run(() =>
        {
            var download = new DownloadItem { ContentType = "application/zip", Name = "Gravel Rally 2", Type = "Game", FileSize = 4096 };
            transfers.AddDownload(download);
            transfers.CurrentDownload = download;
            transfers.AddUpload(new UploadItem { ContentType = "application/zip", Name = "build-2.zip", FileSize = 2048 });
            transfers.CompletedUploads.Add(new UploadItem { ContentType = "application/zip", Id = 7, Type = "Build", Name = "build-1.zip", FileSize = 1024 });
            ((GamerShellViewModel)Shell.Current.BindingContext).GoToTransferPageCommand.Execute(null);
            return 0;
        });
        Assert.True(app.Until(() => host.CurrentPage is TransferPage && host.Render().Contains("\nGravel Rally 2\nGame\n4096\n")), host.Render());
        Assert.DoesNotContain("build-2.zip", host.Render());

        Assert.Equal("tapped", host.Execute($"tap {Zendavia.Resources.Strings.Strings.UserPages_Download_Active}"));
        Assert.True(app.Until(() => host.Render().Contains("\nbuild-2.zip\n2048\n")), host.Render());
        Assert.Contains("\n7\nBuild\nbuild-1.zip\n1024\n", host.Render());
        Assert.DoesNotContain("Gravel Rally 2", host.Render());
    }

    [Fact]
    public void A_page_built_on_user_content_page_finds_the_parts_of_its_template()
    {
        var page = Run(() => app.Host.Services.GetRequiredService<OrganizationHomePage>());

        Run(() =>
        {
            // The page names the keyed template ScrollDisabledTemplate; its background image went
            // into the template's BackgroundImageGrid.
            Assert.IsType<Image>(Assert.Single(page.BackgroundImage.Children));
            // The parts stand in the template's root grid, whose parent is the page.
            foreach (var part in new[] { page.BackgroundImage, page.ForegroundPageGrid, page.TopBarContent })
                Assert.Same(page, part.Parent?.Parent);
            return 0;
        });
    }
}
