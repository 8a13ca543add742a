/*
 * Drives the booted app through its host's text commands to walk two gamer-side jobs end to end.
 * One test switches an admin account between its console and its gamer role and back. The other
 * lists a game a launcher detected and checks that its extras sit behind the premium flag. Both
 * tests share one host and session through the collection fixture, so each signs out or in as it
 * needs instead of assuming what an earlier test left. Every wait goes through app.Until, with the
 * current render as the failure message.
 */
using Zendavia.Models.Accounts;
using Zendavia.Pages;
using Zendavia.Pages.Admins;
using Zendavia.Pages.Gamers;
using Zendavia.Services.Accounts;
using Zendavia.Shared.Enums.Filters;
using Zendavia.Shells.Abstractions;
using Zendavia.StateManagement;
using Zendavia.ViewModels.Popups;

namespace Zendavia.Tests.App;

/// <summary>Gamer jobs walked from the shell through the host: swapping role, local games.</summary>
[Collection(AppCollection.Name)]
public class GamerWalkJobTests(BootedApp app) : IClassFixture<BootedApp>
{
    /// <summary>
    /// Resolved from the host's container on each read; tests check sign-in state, role and the
    /// premium flags here rather than parsing the render.
    /// </summary>
    IUserSession Session => app.Host.Services.GetRequiredService<IUserSession>();

    /// <summary>Opens the account menu (the admin console's icon button, or the gamer shell's profile button) and clicks one of its items once it shows.</summary>
    void Menu(string item)
    {
        // The render decides which shell is up: the admin console's icon button is tapped if it is
        // present, otherwise the gamer shell's profile button, so one helper works in both roles.
        app.Host.Execute(app.Host.Render().Contains("[button] Icon_Btn") ? "tap Icon_Btn" : "tap Profile_Nav");
        // Matching the "[tap] item" line through its trailing newline waits for the whole entry as
        // a tappable line, not just text that starts the same way.
        Assert.True(app.Until(() => app.Host.Render().Contains($"[tap] {item}\n")), app.Host.Render());
        app.Host.Execute($"tap {item}");
    }

    void SignOut()
    {
        // Returning early lets any test call SignOut first, whatever the shared session currently
        // holds.
        if (!Session.IsAuthenticated)
            return;
        Menu("Log out");
        // Waits for both the session to drop authentication and the login page to show, so the
        // credentials typed next land on the login form.
        Assert.True(app.Until(() => !Session.IsAuthenticated && app.Host.CurrentPage is LoginPage), app.Host.Render());
    }

    [Fact]
    public void The_admin_swaps_from_the_admin_console_to_its_gamer_role_and_back()
    {
        var host = app.Host;
        SignOut();
        host.Execute("type Email_Entry=admin@zendavia.test");
        host.Execute("type Password_Entry=Beacon#2024");
        host.Execute("tap Log in");
        Assert.True(app.Until(() => host.CurrentPage is AdminPage), host.Render());

        Menu("Swap role");
        // While the gamer role is not the current one, its entry renders with a SELECT button;
        // after the swap the same spot reads ACTIVE.
        Assert.True(app.Until(() => host.CurrentPage is RoleChoicePage && host.Render().Contains("[tap] Zendavia gamer\n[tap] SELECT")), host.Render());
        host.Execute("tap SELECT");
        // The gamer role asks for the account type once.
        Assert.True(app.Until(() => host.CurrentPage is AccountTypeSelectionPage || host.CurrentPage is HomePage && Session.IsAccountTypeSelected), host.Render());
        if (host.CurrentPage is AccountTypeSelectionPage)
        {
            host.Execute("tap Free");
            host.Execute("tap Select account");
        }
        Assert.True(app.Until(() => host.CurrentPage is HomePage && Session.CurrentRole == Zendavia.Shared.Enums.Role.Gamer), host.Render());

        Menu("Swap role");
        Assert.True(app.Until(() => host.CurrentPage is RoleChoicePage && host.Render().Contains("[tap] Zendavia gamer\n[tap] ACTIVE")), host.Render());
        host.Execute("tap Admin");
        // Checks the session's role as well as the page, so the swap is confirmed in state and not
        // only on screen.
        Assert.True(app.Until(() => host.CurrentPage is AdminPage && Session.CurrentRole == Zendavia.Shared.Enums.Role.Admin), host.Render());
    }

    [Fact]
    public void Local_games_list_what_a_launcher_detected_and_a_games_details_and_adding_one_are_behind_zendavia_plus()
    {
        var host = app.Host;
        // Signs in as the seeded gamer only when the session holds some other user or none, which
        // avoids a needless logout.
        if (Session.CurrentUser?.Email != "ben@zendavia.test")
        {
            SignOut();
            app.SignIn("ben@zendavia.test", "Gravel#2024", "Ben");
        }
        // No launcher finds installs off Windows: the game is pushed as a launcher's scan pushes what it found.
        void Detected(LocalGameDetectedUpsert[] games) => host.Dispatcher.Run(async () =>
        {
            await host.Services.GetRequiredService<ILocalLibraryService>().SyncDetectedGamesAsync(UnflaggedGamePlatformType.Riot, games);
            // The 0 only gives the async lambda a result for Dispatcher.Run and is discarded.
            return 0;
        });
        Detected([new LocalGameDetectedUpsert("Harbor Run", "/games/harbor-run/run.exe", "harbor-run")]);
        // The shell is kept so that its ActivePopup can be inspected after the row is tapped.
        var shell = host.Dispatcher.Run(() => (AppShellBase)host.Window.Page!);
        // The flag's prior value is saved so the finally block restores it for the other tests
        // sharing this app.
        var flag = Session.ZendaviaPlusFlag;
        try
        {
            Menu("Local games");
            Assert.True(app.Until(() => host.Render().Contains("Don't show this again")), host.Render());
            host.Execute("tap Close");
            // The expected render puts the locked add button directly above the detected game's
            // row, under the page heading.
            Assert.True(app.Until(() => host.CurrentPage is LocalLibraryPage && host.Render().Contains("Local games\n[tap] ZendaviaPlus_CreateLocalGame_Btn\n[item] Harbor Run\n")), host.Render());

            // Ben is no member: adding is locked, and with Zendavia+ switched on (the admin's feature flag) his
            // game's row answers with its popup instead of the details.
            var page = host.CurrentPage!;
            var add = host.Dispatcher.Run(() => page.GetVisualTreeDescendants().OfType<VisualElement>().Single(e => e.AutomationId == "ZendaviaPlus_CreateLocalGame_Btn"));
            Assert.False(add.IsEnabled);
            // With the feature flag on, tapping the row of a user without the membership shows the
            // premium popup instead of the details.
            Session.ZendaviaPlusFlag = true;
            Assert.Equal("tapped", host.Execute("tap Harbor Run"));
            Assert.True(app.Until(() => host.Dispatcher.Run(() => shell.ActivePopup?.BindingContext) is ZendaviaPlusPopupViewModel), host.Render());
            host.Execute("tap Outside the popup");
            // ActivePopup returning to null confirms the popup closed, and HasZendaviaPlus staying
            // false shows that dismissing it grants nothing.
            Assert.True(app.Until(() => host.Dispatcher.Run(() => shell.ActivePopup) is null), host.Render());
            Assert.False(Session.HasZendaviaPlus);
        }
        finally
        {
            Session.ZendaviaPlusFlag = flag;
            // Pushes an empty scan result for the same launcher, as a scan that found nothing
            // would.
            Detected([]);
        }
    }
}
