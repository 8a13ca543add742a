using Zendavia.Pages;
using Zendavia.Pages.Gamers;
using Zendavia.Shells.Abstractions;
using Zendavia.StateManagement;
using Zendavia.ViewModels;
using Zendavia.ViewModels.Icons;
using Zendavia.ViewModels.Popups;

namespace Zendavia.Tests.App;

[Collection(AppCollection.Name)]
public class ProfileJobTests(BootedApp app) : IClassFixture<BootedApp>
{
    IUserSession Session => app.Host.Services.GetRequiredService<IUserSession>();

    /// <summary>Signs Cleo in (once per app; her account is these tests' own).</summary>
    void SignIn()
    {
        if (!Session.IsAuthenticated)
            app.SignIn("cleo@zendavia.test", "Harbor#2024", "Cleo");
    }

    /// <summary>Runs a command of the account menu (the gamer shell's icon dropdown).</summary>
    void RunMenuCommand(Func<GamerIconDropdownViewModel, System.Windows.Input.ICommand> command) =>
        app.Host.Dispatcher.Run(() =>
        {
            command(ActivatorUtilities.CreateInstance<GamerIconDropdownViewModel>(app.Host.Services)).Execute(null);
            return 0;
        });

    [Fact]
    public void Family_profiles_are_behind_zendavia_plus_and_its_popup_closed_unpaid_opens_the_zendavia_plus_page()
    {
        SignIn();
        var host = app.Host;
        var shell = host.Dispatcher.Run(() => (AppShellBase)host.Window.Page!);

        host.Execute("tap Profile_Nav");
        Assert.Equal("tapped", host.Execute("tap Choose profile"));
        Assert.True(app.Until(() => host.Dispatcher.Run(() => shell.ActivePopup?.BindingContext) is ZendaviaPlusPopupViewModel), host.Render());
        host.Execute("tap Outside the popup");

        Assert.True(app.Until(() => host.CurrentPage is ZendaviaPlusPage), host.Render());
        Assert.False(Session.HasZendaviaPlus);
    }

    [Fact]
    public void The_profile_page_loads_the_signed_in_profile()
    {
        SignIn();
        var host = app.Host;

        RunMenuCommand(menu => menu.NavigateToProfilePageCommand);

        Assert.True(app.Until(() => host.CurrentPage is ProfilePage { BindingContext: ProfileViewModel { Profile: { } profile } }
            && host.Render().Contains($"\n{profile.DisplayName}\n")), host.Render());
    }

    [Fact]
    public void Signing_out_returns_to_the_login_page_and_the_account_signs_in_again()
    {
        SignIn();
        var host = app.Host;

        RunMenuCommand(menu => menu.SignOutCommand);

        Assert.True(app.Until(() => !Session.IsAuthenticated && host.CurrentPage is LoginPage), host.Render());
        SignIn();
        Assert.Equal("cleo@zendavia.test", Session.CurrentUser!.Email);
    }
}
