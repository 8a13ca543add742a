using Zendavia.Pages.Admins;

namespace Zendavia.Tests.App;

[Collection(AppCollection.Name)]
public class AdminJobTests(BootedApp app) : IClassFixture<BootedApp>
{
    [Fact]
    public void An_admin_signs_in_to_the_admin_console_and_searches_its_games_list()
    {
        var host = app.Host;
        host.Execute("type EMAIL=admin@zendavia.test");
        host.Execute("type PASSWORD=Beacon#2024");
        host.Execute("tap Log in");
        Assert.True(app.Until(() => host.CurrentPage is AdminPage && host.Render().Contains("Number Of Admins: 1")), host.Render());

        var shell = (Zendavia.Shells.Admins.AppShell)host.Window.Page!;
        host.Dispatcher.Run(() =>
        {
            shell.ViewModel.SelectFlyoutCommand.Execute(shell.Items.Cast<FlyoutItem>().Single(i => i.CurrentItem.CurrentItem is IShellContentController { Page: AdminProductBuildPage }));
            return 0;
        });
        Assert.True(app.Until(() => host.CurrentPage is AdminProductBuildPage), host.Render());
        Assert.Equal("typed", host.Execute("type Search games=Lantern"));

        // Only games Zendavia itself ships can have builds: Tidepool Lantern, not Lantern Keeper.
        Assert.True(app.Until(() => host.Render().Contains("Tidepool Lantern")), host.Render());
        Assert.DoesNotContain("Lantern Keeper", host.Render());
    }
}
