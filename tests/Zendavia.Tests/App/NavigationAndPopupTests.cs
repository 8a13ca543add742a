using CommunityToolkit.Maui.Core;
using Zendavia.Controls.Popups;
using Zendavia.Pages;
using Zendavia.Services.Popups;
using Zendavia.Shells.Abstractions;

namespace Zendavia.Tests.App;

[Collection(AppCollection.Name)]
public class NavigationAndPopupTests(BootedApp app) : IClassFixture<BootedApp>
{
    [Fact]
    public void Forgot_password_navigates_the_shell_to_the_forgot_page_route()
    {
        Assert.Equal("tapped", app.Host.Execute("tap Forgot password"));

        Assert.True(app.Until(() => app.Host.CurrentPage is ForgotPage), app.Host.Render());
    }

    [Fact]
    public async Task A_confirmation_popup_hands_the_tapped_answer_to_its_caller()
    {
        var host = app.Host;
        var presenter = host.Services.GetRequiredService<IZendaviaPopupPresenter>();
        var popup = host.Dispatcher.Run(() => new ActionConfirmationPopup("Delete playlist", "Sure?"));

        var shown = host.Dispatcher.Run<Task<IPopupResult<bool>>>(() => presenter.ShowSingleAsync<bool>(popup, PopupHost.Active));
        Assert.True(app.Until(() => host.Render().Contains("Sure?")), host.Render());
        var shell = (AppShellBase)host.Window.Page!;
        Assert.Same(popup, shell.ActivePopup);

        Assert.Equal("tapped", host.Execute("tap Yes"));

        IPopupResult<bool> result = await shown.WaitAsync(TimeSpan.FromSeconds(30));
        Assert.True(result.Result);
        Assert.False(shell.IsPopupOpen);
    }
}
