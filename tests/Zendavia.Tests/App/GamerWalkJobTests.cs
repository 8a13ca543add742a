using Zendavia.Pages;
using Zendavia.Pages.Admins;
using Zendavia.Pages.Gamers;
using Zendavia.Services;
using Zendavia.StateManagement;

namespace Zendavia.Tests.App;

/// <summary>Gamer jobs walked from the shell through the host: the paid account type, swapping role, local games.</summary>
[Collection(AppCollection.Name)]
public class GamerWalkJobTests(BootedApp app) : IClassFixture<BootedApp>
{
    IUserSession Session => app.Host.Services.GetRequiredService<IUserSession>();

    void SignOut()
    {
        if (!Session.IsAuthenticated)
            return;
        // The account menu: the admin console's icon button, or the gamer shell's profile button.
        app.Host.Execute(app.Host.Render().Contains("[button] Icon_Btn") ? "tap Icon_Btn" : "tap Profile_Nav");
        app.Host.Execute("tap Log out");
        Assert.True(app.Until(() => !Session.IsAuthenticated && app.Host.CurrentPage is LoginPage), app.Host.Render());
    }

    void LogIn(string email, string password)
    {
        app.Host.Execute($"type Email_Entry={email}");
        app.Host.Execute($"type Password_Entry={password}");
        app.Host.Execute("tap Log in");
    }

    [Fact]
    public void The_paid_account_type_at_a_first_sign_in_opens_the_zendavia_plus_checkout_which_answers_unpaid()
    {
        var host = app.Host;
        SignOut();
        var email = $"walker-{Guid.NewGuid():N}@zendavia.test";
        var registered = host.Dispatcher.Run(() => host.Services.GetRequiredService<IAccountService>().Register(email, "Walker#2024", "Walker", 1));
        Assert.True(registered.Success);

        LogIn(email, "Walker#2024");
        Assert.True(app.Until(() => host.CurrentPage is AccountTypeSelectionPage), host.Render());
        host.Execute("tap Premium");
        host.Execute("tap Select account");

        // The Zendavia+ page opens its checkout popup; the checkout is the web app's page, and closing it buys nothing.
        // Its second button starts the checkout (once the popup in front shows its plans).
        Assert.True(app.Until(() => host.Render() switch
        {
            var shown when shown.Contains("[web] http://127.0.0.1:5080/en/embedded/zendavia-plus/checkout?period=monthly") => true,
            var shown when shown.Contains("== ZendaviaPlusPopup") && shown.Contains("[check] RadioButton: on") => host.Execute("tap Button #2") == "",
            _ => false,
        }), host.Render());
        host.Execute("tap Button #1");
        Assert.True(app.Until(() => host.CurrentPage is ZendaviaPlusPage), host.Render());
        Assert.True(Session.IsAccountTypeSelected);
        Assert.False(Session.HasZendaviaPlus);
    }

    [Fact]
    public void The_admin_swaps_from_the_admin_console_to_its_gamer_role_and_back()
    {
        var host = app.Host;
        SignOut();
        LogIn("admin@zendavia.test", "Beacon#2024");
        Assert.True(app.Until(() => host.CurrentPage is AdminPage), host.Render());

        host.Execute("tap Icon_Btn");
        host.Execute("tap Swap role");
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

        host.Execute("tap Profile_Nav");
        host.Execute("tap Swap role");
        Assert.True(app.Until(() => host.CurrentPage is RoleChoicePage && host.Render().Contains("[tap] Zendavia gamer\n[tap] ACTIVE")), host.Render());
        host.Execute("tap Admin");
        Assert.True(app.Until(() => host.CurrentPage is AdminPage && Session.CurrentRole == Zendavia.Shared.Enums.Role.Admin), host.Render());
    }

    [Fact]
    public void Local_games_list_none_here_and_adding_one_is_behind_zendavia_plus()
    {
        var host = app.Host;
        if (Session.CurrentUser?.Email != "ben@zendavia.test")
        {
            SignOut();
            app.SignIn("ben@zendavia.test", "Gravel#2024", "Ben");
        }
        host.Execute("tap Profile_Nav");
        host.Execute("tap Local games");
        Assert.True(app.Until(() => host.Render().Contains("Don't show this again")), host.Render());
        host.Execute("tap Close");
        // No launcher finds installs off Windows; Ben is no member, so the add button is disabled.
        Assert.True(app.Until(() => host.CurrentPage is LocalLibraryPage && host.Render().Contains("Local games\n[tap] ZendaviaPlus_CreateLocalGame_Btn\nNo games")), host.Render());
        host.Execute("tap ZendaviaPlus_CreateLocalGame_Btn");
        Thread.Sleep(500);
        Assert.DoesNotContain("CreateLocalGamePopup", host.Render());
        Assert.False(Session.HasZendaviaPlus);
    }
}
