using Zendavia.Pages;
using Zendavia.StateManagement;
using Zendavia.ViewModels;

namespace Zendavia.Tests.App;

[Collection(AppCollection.Name)]
public class AppStartTests(BootedApp app) : IClassFixture<BootedApp>
{
    [Fact]
    public void The_app_boots_to_the_login_page_refuses_a_wrong_password_and_signs_in_with_the_typed_account()
    {
        var host = app.Host;
        var page = Assert.IsType<LoginPage>(host.CurrentPage);
        var session = host.Services.GetRequiredService<IUserSession>();
        var login = host.Dispatcher.Run(() => (LoginViewModel)page.BindingContext);

        Assert.Equal("typed", host.Execute("type Email_Entry=ada@zendavia.test"));
        Assert.Equal("typed", host.Execute("type Password_Entry=Lantern#2025"));
        Assert.Equal("tapped", host.Execute("tap Log in"));
        Assert.True(app.Until(() => host.Dispatcher.Run(() => login.InvalidLogin && !login.IsBusy)), host.Render());
        Assert.False(session.IsAuthenticated);

        Assert.Equal("typed", host.Execute("type Password_Entry=Lantern#2024"));
        Assert.Equal("tapped", host.Execute("tap Log in"));

        Assert.True(app.Until(() => session.IsAuthenticated), host.Render());
        Assert.Equal("ada@zendavia.test", session.CurrentUser!.Email);
    }
}
