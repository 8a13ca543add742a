using Zendavia.Pages;
using Zendavia.StateManagement;

namespace Zendavia.Tests.App;

[Collection(AppCollection.Name)]
public class AppStartTests(BootedApp app) : IClassFixture<BootedApp>
{
    [Fact]
    public void The_app_boots_to_the_login_page_and_signs_in_with_the_typed_account()
    {
        var host = app.Host;
        Assert.IsType<LoginPage>(host.CurrentPage);

        Assert.Equal("typed", host.Execute("type Email_Entry=ada@zendavia.test"));
        Assert.Equal("typed", host.Execute("type Password_Entry=Lantern#2024"));
        Assert.Equal("tapped", host.Execute("tap Log in"));

        var session = host.Services.GetRequiredService<IUserSession>();
        Assert.True(app.Until(() => session.IsAuthenticated), host.Render());
        Assert.Equal("ada@zendavia.test", session.CurrentUser!.Email);
    }
}
