using Zendavia.Models.Search.Gamers;
using Zendavia.Pages;
using Zendavia.Pages.Gamers;
using Zendavia.Services.Accounts.Launchers;
using Zendavia.ShellViewModels;
using Zendavia.StateManagement;
using Zendavia.Stores;
using Zendavia.ViewModels.Gamers;
using InstallStatus = Zendavia.Shared.Enums.InstallStatus;
using LibraryType = Zendavia.Shared.Enums.LibraryType;

namespace Zendavia.Tests.App;

/// <summary>Kai's conversations and a Zendavia game's install and uninstall, against the stub's seed.</summary>
[Collection(AppCollection.Name)]
public class KaiInstallJobTests(BootedApp app) : IClassFixture<BootedApp>
{
    T Run<T>(Func<T> action) => app.Host.Dispatcher.Run(action);

    /// <summary>Signs Ben in (once per app) and waits for the home page and his library.</summary>
    GamerShellViewModel SignedIn()
    {
        var host = app.Host;
        if (!host.Services.GetRequiredService<IUserSession>().IsAuthenticated)
            app.SignIn("ben@zendavia.test", "Gravel#2024", "Ben");
        var library = host.Services.GetRequiredKeyedService<ILibraryStore>(LibraryType.General);
        Assert.True(app.Until(() => library.GetGameById(101) is not null), host.Render());
        return Run(() => (GamerShellViewModel)((Shell)host.Window.Page!).BindingContext);
    }

    T Page<T>() => Run(() => (T)((Shell)app.Host.Window.Page!).CurrentPage.BindingContext);

    [Fact]
    public void Kai_answers_a_question_with_the_games_matching_its_words_and_carries_on_the_conversation()
    {
        var host = app.Host;
        var shell = SignedIn();
        Run(() => { shell.GoToKaiPageCommand.Execute(null); return 0; });
        Assert.True(app.Until(() => host.Render().Contains("Don't show this again")), host.Render());
        host.Execute("tap Close");
        Assert.True(app.Until(() => host.CurrentPage is AISearchPage), host.Render());
        var kai = Page<AISearchViewModel>();

        // The entry's return runs the search command.
        Assert.Equal("typed", host.Execute("type AISearch_Entry=cozy puzzles"));
        Run(() => { kai.HandleSearchCommand.Execute(null); return 0; });
        Assert.True(app.Until(() => Run(() => kai.CurrentConversation is { Id: > 0, AIConversationPoints: [_, { Loading: false }] })), host.Render());
        Assert.Equal(["Tidepool Lantern", "Lantern Keeper"], Run(() => kai.CurrentConversation!.AIConversationPoints[1].Data.Select(g => g.Name).ToList()));
        Assert.True(app.Until(() => host.Render().Contains("For cozy, puzzle: Tidepool Lantern")), host.Render());

        // The next question goes to the same conversation; a word no game has finds nothing.
        Assert.Equal("typed", host.Execute("type AISearch_Entry=something competitive"));
        Run(() => { kai.HandleSearchCommand.Execute(null); return 0; });
        Assert.True(app.Until(() => Run(() => kai.CurrentConversation!.AIConversationPoints is [_, _, _, { Loading: false }])), host.Render());
        Assert.Equal(["Gravel Rally 2"], Run(() => kai.CurrentConversation!.AIConversationPoints[3].Data.Select(g => g.Name).ToList()));
        Assert.Equal("typed", host.Execute("type AISearch_Entry=underwater"));
        Run(() => { kai.HandleSearchCommand.Execute(null); return 0; });
        Assert.True(app.Until(() => Run(() => kai.CurrentConversation!.AIConversationPoints is [_, _, _, _, _, { Loading: false, ShowGameResults: false }])), host.Render());
    }

    [Fact]
    public void A_zendavia_game_installs_from_its_details_page_into_the_chosen_folder_and_uninstalls()
    {
        var host = app.Host;
        var shell = SignedIn();
        Run(() => { shell.GoToGameDetailsPageCommand.Execute(new SearchGame { Id = 101, Name = "Tidepool Lantern" }); return 0; });
        Assert.True(app.Until(() => host.Render().Contains("Don't show this again")), host.Render());
        host.Execute("tap Close");
        Assert.True(app.Until(() => host.CurrentPage is GameDetailsPage && host.Render().Contains("\nTidepool Lantern\n")), host.Render());
        var details = Page<GameDetailsViewModel>();
        // Ben holds the game on Zendavia: its source button makes it the active source.
        Assert.Equal("tapped", host.Execute("tap Zendavia"));
        Assert.True(app.Until(() => Run(() => details.ActiveGame!.ActiveSource?.InternalName) == "Zendavia"), host.Render());
        var source = Run(() => details.ActiveGame!.ActiveSource!);

        // Not installed: Play opens the install popup, which shows the newest build's sizes once it has them.
        Assert.Equal("tapped", host.Execute("tap Play now"));
        Assert.True(app.Until(() => host.Render().Contains("Required storage\n36 B")), host.Render());
        // The folder starts empty, and Install refuses a folder until one is chosen.
        host.Execute("tap Install");
        Assert.Equal(InstallStatus.Owned, source.InstallStatus);
        host.Execute("tap Restore default");
        Assert.Equal("tapped", host.Execute("tap Install"));
        Assert.True(app.Until(() => source.InstallStatus == InstallStatus.Installed), host.Render());
        var folder = Path.Combine(host.Services.GetRequiredService<IZendaviaLauncherService>().DefaultZendaviaGameInstallPath, "Tidepool Lantern");
        Assert.Equal("Tidepool Lantern 1.0.0", File.ReadAllText(Path.Combine(folder, "TidepoolLantern.exe")));

        // The Transfers page (account menu) lists the finished download.
        host.Execute("tap Profile_Nav");
        host.Execute("tap Downloads");
        Assert.True(app.Until(() => host.CurrentPage is TransferPage && host.Render().Contains("Completed\nGame\nTidepool Lantern\n")), host.Render());
        host.Execute("back");
        Assert.True(app.Until(() => host.CurrentPage is GameDetailsPage), host.Render());

        Assert.Equal("tapped", host.Execute("tap Uninstall"));
        Assert.True(app.Until(() => source.InstallStatus == InstallStatus.Owned && !Directory.Exists(folder)), host.Render());
    }
}
