using Zendavia.Environmental;
using Zendavia.Models.Transfers;
using Zendavia.Pages;
using Zendavia.Pages.Gamers;
using Zendavia.Services;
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
    /// <summary>Signs Ben in (once per app), waits for his library and shows home.</summary>
    void SignedIn()
    {
        var host = app.Host;
        if (!host.Services.GetRequiredService<IUserSession>().IsAuthenticated)
            app.SignIn("ben@zendavia.test", "Gravel#2024", "Ben");
        var library = host.Services.GetRequiredKeyedService<ILibraryStore>(LibraryType.General);
        Assert.True(app.Until(() => library.GetGameById(101) is not null), host.Render());
        app.HomeNav();
        Assert.True(app.Until(() => host.CurrentPage is HomePage && host.Render().Contains("Tidepool Lantern\n[button] Details")), host.Render());
    }

    /// <summary>Closes the help popup the page shows as it appears, once it shows, and waits for the page to show the text.</summary>
    void PastHelp(string text)
    {
        Assert.True(app.Until(() => app.Host.Render().Contains("Don't show this again")), app.Host.Render());
        app.Host.Execute("tap Close");
        Assert.True(app.Until(() => !app.Host.Render().Contains("Don't show this again") && app.Host.Render().Contains(text)), app.Host.Render());
    }

    bool Shows(string text) => app.Until(() => app.Host.Render().Contains(text));

    void Tap(string text) => Assert.Equal("tapped", app.Host.Execute($"tap {text}"));

    void OnUi(Action action) => app.Host.Dispatcher.Run(() => { action(); return 0; });

    [Fact]
    public void Kai_answers_from_homes_question_goes_on_with_the_conversation_and_reopens_a_past_one()
    {
        var host = app.Host;
        SignedIn();
        const string cozyReply = "For cozy, puzzle: Tidepool Lantern (Adventure, Puzzle, Cozy, Pixel art, Single player); Lantern Keeper (Strategy, Cozy, Single player, Co-operative).\n[tap] Tidepool Lantern\n[tap] Lantern Keeper\n[button] View more games\n";

        // Home's question opens Kai on its reply: the games that match its words.
        Assert.Contains("Ask anything Kai\n", host.Render());
        host.Execute("type Home_Ai_Entry=cozy puzzles");
        Tap("Explore AI");
        PastHelp("cozy puzzles\n" + cozyReply);
        Assert.IsType<AISearchPage>(host.CurrentPage);

        // The next question goes on in the same conversation; no game has its word.
        host.Execute("type AISearch_Entry=something underwater");
        host.Execute("enter AISearch_Entry");
        Assert.True(Shows(cozyReply + "something underwater\nI know no games about underwater."), host.Render());

        // A game of the reply shows its card until closed.
        Tap("Lantern Keeper");
        Assert.True(Shows("Lantern Keeper\nLanternfish Studio\nA cozy management game on a windswept island.\nGenres\nStrategy\nTags\nCozy\n[button] More details"), host.Render());
        Tap("AISearch_CloseDetails_Btn");
        Assert.True(app.Until(() => !host.Render().Contains("More details")), host.Render());

        // View more games lists all the reply's games; back, the conversation is as it was.
        Tap("View more games");
        Assert.True(app.Until(() => host.CurrentPage is AISearchAllPage && host.Render().Contains("[tap] Tidepool Lantern\n[tap] Lantern Keeper\n[tap] Back")), host.Render());
        Tap("Back");
        PastHelp(cozyReply + "something underwater\n");

        // A query the admin console enables starts a conversation of its own.
        Tap("Racing");
        Assert.True(Shows("For competitive, racing: Gravel Rally 2 (Racing, Open world, Competitive, Single player, Multiplayer).\n[tap] Gravel Rally 2\n"), host.Render());
        Assert.DoesNotContain("cozy puzzles", host.Render());

        // The past conversations, newest first; one reopens with its games.
        Tap("Past conversations");
        Assert.True(Shows("[button] Past conversations\n[button] Racing\n[button] cozy puzzles\n"), host.Render());
        Tap("cozy puzzles");
        Assert.True(Shows("cozy puzzles\n" + cozyReply + "something underwater\n"), host.Render());

        // A new chat of a conversation home opened goes back to home.
        Tap("AISearch_NewChat_Btn");
        Assert.True(app.Until(() => host.CurrentPage is HomePage), host.Render());
    }

    [Fact]
    public void A_zendavia_game_installs_from_its_details_page_into_the_chosen_folder_and_uninstalls()
    {
        var host = app.Host;
        SignedIn();
        // Home's featured kollection starts on Tidepool Lantern.
        Tap("Details");
        PastHelp("[button] Zendavia\n");
        var details = (GameDetailsViewModel)host.CurrentPage!.BindingContext;
        // Ben holds the game on Zendavia: its source button makes it the active source.
        Tap("Zendavia");
        Assert.True(app.Until(() => host.Dispatcher.Run(() => details.ActiveGame!.ActiveSource?.InternalName) == "Zendavia"), host.Render());
        var source = host.Dispatcher.Run(() => details.ActiveGame!.ActiveSource!);

        // Not installed: Play opens the install popup, which shows the newest build's sizes once it has them.
        Tap("Play now");
        Assert.True(app.Until(() => host.Render().Contains("Required storage\n36 B")), host.Render());
        // No folder is saved yet: the popup offers the default one, the game going into its own folder under it.
        Assert.True(app.Until(() => host.Render().Contains("Path\n/")), host.Render());
        var lines = host.Render().Split('\n');
        var folder = lines[Array.IndexOf(lines, "Path") + 1];
        Assert.EndsWith("/Tidepool Lantern", folder);
        Tap("Install");
        Assert.True(app.Until(() => source.InstallStatus == InstallStatus.Installed), host.Render());
        Assert.Equal("Tidepool Lantern 1.0.0", File.ReadAllText(Path.Combine(folder, "TidepoolLantern.exe")));

        // The Transfers page (account menu) lists the finished download.
        Tap("Profile_Nav");
        Assert.True(app.Until(() => host.Render().Contains("[tap] Downloads")), host.Render());
        Tap("Downloads");
        Assert.True(app.Until(() => host.CurrentPage is TransferPage && host.Render().Contains("Completed\nGame\nTidepool Lantern\n")), host.Render());
        host.Execute("back");
        Assert.True(app.Until(() => host.CurrentPage is GameDetailsPage), host.Render());

        Tap("Uninstall");
        Assert.True(app.Until(() => source.InstallStatus == InstallStatus.Owned && !Directory.Exists(folder)), host.Render());
    }

    [Fact]
    public void A_download_cancelled_while_queued_does_not_run()
    {
        var transfers = app.Host.Services.GetRequiredService<ITransferService>();
        var package = BuildConstants.ApiBaseUrl.TrimEnd('/') + "/files/product-builds/";
        // The first download (a missing package) holds the one download slot until released.
        var release = new TaskCompletionSource();
        var first = new DownloadItem { Name = "First", Url = package + "999", FilePath = Directory.CreateTempSubdirectory().FullName, ContentType = "application/zip", OnErroredAsync = () => release.Task };
        var errored = false;
        var completed = false;
        var second = new DownloadItem { Name = "Second", Url = package + "1", FilePath = Directory.CreateTempSubdirectory().FullName, ContentType = "application/zip", OnErroredAsync = () => { errored = true; return Task.CompletedTask; }, OnCompletedAsync = () => { completed = true; return Task.CompletedTask; } };
        OnUi(() => transfers.AddDownload(first));
        OnUi(() => transfers.AddDownload(second));
        Assert.True(app.Until(() => first.HasError), first.ErrorMessage);
        OnUi(() => transfers.CancelDownload(second));
        release.SetResult();

        Assert.True(app.Until(() => errored || completed));
        Assert.False(completed);
        Assert.Equal("Download cancelled", second.ErrorMessage);
        Assert.False(File.Exists(Path.Combine(second.FilePath, "TidepoolLantern.exe")));
        OnUi(transfers.CancelCurrentDownload);
    }
}
