/*
 * Two tests on the shared booted app. One walks the forgot-password page through an empty
 * submission the backend refuses, then a typed address it accepts, and back to login. The other
 * shows a confirmation popup through the presenter and checks that the tapped answer reaches the
 * awaiting caller.
 */
using CommunityToolkit.Maui.Core;
using Zendavia.Controls.Popups;
using Zendavia.Pages;
using Zendavia.Services.Popups;
using Zendavia.Shells.Abstractions;
using Zendavia.ViewModels;

namespace Zendavia.Tests.App;

[Collection(AppCollection.Name)]
public class NavigationAndPopupTests(BootedApp app) : IClassFixture<BootedApp>
{
    [Fact]
    public void Forgot_password_opens_the_forgot_page_which_refuses_an_empty_email_and_sends_a_typed_one()
    {
        Assert.Equal("tapped", app.Host.Execute("tap Forgot password"));
        Assert.True(app.Until(() => app.Host.CurrentPage is ForgotPage), app.Host.Render());

        // The backend refuses an empty address, and the page stays on its form.
        var forgot = (ForgotViewModel)app.Host.CurrentPage!.BindingContext;
        app.Host.Execute("tap Reset password");
        // Waiting for the command to stop running shows the refused request has finished, so the
        // checks below see the form's settled state.
        Assert.True(app.Until(() => !forgot.ResetPasswordCommand.IsRunning), app.Host.Render());
        Assert.Contains("[button] Reset password\n", app.Host.Render());
        Assert.DoesNotContain("Success", app.Host.Render());
        app.Host.Execute("type Email=ben@zendavia.test");
        app.Host.Execute("tap Reset password");
        Assert.True(app.Until(() => app.Host.Render().Contains("Success\n[button] Back to log in")), app.Host.Render());

        app.Host.Execute("tap Back to log in");
        Assert.True(app.Until(() => app.Host.CurrentPage is LoginPage), app.Host.Render());
    }

    [Fact]
    public async Task A_confirmation_popup_hands_the_tapped_answer_to_its_caller()
    {
        var host = app.Host;
        var presenter = host.Services.GetRequiredService<IZendaviaPopupPresenter>();
        var popup = host.Dispatcher.Run(() => new ActionConfirmationPopup("Delete playlist", "Sure?"));

        // The show call starts on the dispatcher and its task is held unawaited, because the popup
        // must be on screen before an answer can be tapped.
        var shown = host.Dispatcher.Run<Task<IPopupResult<bool>>>(() => presenter.ShowSingleAsync<bool>(popup, PopupHost.Active));
        Assert.True(app.Until(() => host.Render().Contains("Sure?")), host.Render());
        var shell = (AppShellBase)host.Window.Page!;
        Assert.Same(popup, shell.ActivePopup);

        Assert.Equal("tapped", host.Execute("tap Yes"));

        // The 30-second cap turns a popup that never resolves into a timeout failure rather than a
        // hung test.
        IPopupResult<bool> result = await shown.WaitAsync(TimeSpan.FromSeconds(30));
        Assert.True(result.Result);
        Assert.False(shell.IsPopupOpen);
    }
}
