/*
 * Drives the booted app through its UI: a gamer with a family profile opens the profile menu, taps
 * Choose profile and gets the Zendavia+ popup instead of a profile list. Closing that popup by
 * tapping outside it, without paying, moves the app to the Zendavia+ page. The session still
 * reports no Zendavia+ afterwards.
 */
using Zendavia.Pages.Gamers;
using Zendavia.Shells.Abstractions;
using Zendavia.StateManagement;
using Zendavia.ViewModels.Popups;

namespace Zendavia.Tests.App;

[Collection(AppCollection.Name)]
public class ProfileJobTests(BootedApp app) : IClassFixture<BootedApp>
{
    IUserSession Session => app.Host.Services.GetRequiredService<IUserSession>();

    [Fact]
    public void Family_profiles_are_behind_zendavia_plus_and_its_popup_closed_unpaid_opens_the_zendavia_plus_page()
    {
        // Cleo has a family profile (Pip) in stubs/ZendaviaApi/seed.json.
        app.SignIn("cleo@zendavia.test", "Harbor#2024", "Cleo");
        var host = app.Host;
        // The window's page is a UI object, so it is read on the dispatcher. The popup check below
        // also reads the shell there.
        var shell = host.Dispatcher.Run(() => (AppShellBase)host.Window.Page!);

        host.Execute("tap Profile_Nav");
        Assert.True(app.Until(() => host.Render().Contains("[tap] Choose profile\n")), host.Render());
        Assert.Equal("tapped", host.Execute("tap Choose profile"));
        // The popup is told apart by its binding context, so the test does not depend on the
        // popup's text.
        Assert.True(app.Until(() => host.Dispatcher.Run(() => shell.ActivePopup?.BindingContext) is ZendaviaPlusPopupViewModel), host.Render());
        host.Execute("tap Outside the popup");

        Assert.True(app.Until(() => host.CurrentPage is ZendaviaPlusPage), host.Render());
        // Dismissing the popup navigates but must not grant the subscription.
        Assert.False(Session.HasZendaviaPlus);
    }
}
