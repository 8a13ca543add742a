using Zendavia.Pages;
using Zendavia.Pages.Gamers;
using Zendavia.Services;
using Zendavia.Services.Popups;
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
    public async Task Zendavia_plus_is_not_granted_when_its_checkout_popup_closes_unpaid()
    {
        SignIn();
        var host = app.Host;
        var guard = host.Services.GetRequiredService<IZendaviaPlusGuard>();

        var access = host.Dispatcher.Run<Task<bool>>(() => guard.TryAccessAsync(PopupHost.Active));
        var shell = host.Dispatcher.Run(() => (AppShellBase)host.Window.Page!);
        Assert.True(app.Until(() => host.Dispatcher.Run(() => shell.ActivePopup?.BindingContext) is ZendaviaPlusPopupViewModel), host.Render());
        host.Dispatcher.Run(() => { ((ZendaviaPlusPopupViewModel)shell.ActivePopup!.BindingContext).CancelCommand.Execute(null); return 0; });

        Assert.False(await access.WaitAsync(TimeSpan.FromSeconds(30)));
        Assert.False(Session.HasZendaviaPlus);
    }

    [Fact]
    public void A_pin_protected_profile_is_selected_with_its_pin()
    {
        SignIn();
        var host = app.Host;
        host.Dispatcher.Run(async () =>
        {
            await Shell.Current.GoToAsync(nameof(FamilyProfilePage));
            return 0;
        });
        Assert.True(app.Until(() => host.CurrentPage is FamilyProfilePage && host.Render().Contains("Pip")), host.Render());

        // Pip's PIN is 2468 in stubs/ZendaviaApi/seed.json.
        host.Execute("tap Pip");
        Assert.True(app.Until(() => host.CurrentPage is ProfilePinPage), host.Render());
        foreach (var digit in "2468")
            host.Execute($"tap {digit}");
        host.Execute("tap OK");

        Assert.True(app.Until(() => Session.CurrentFamilyRole?.FamilyName == "Pip"), host.Render());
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
