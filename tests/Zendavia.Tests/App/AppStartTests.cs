using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using Zendavia.Pages;
using Zendavia.StateManagement;
using Zendavia.ViewModels;
using ZendaviaApi;

namespace Zendavia.Tests.App;

[Collection(AppCollection.Name)]
public class AppStartTests(BootedApp app, ApiServer api) : IClassFixture<BootedApp>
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

    /// <summary>
    /// The host program itself: the start finds the feed's newer release, downloads it and applies it
    /// through the host's updater, which starts the app again at the new version (on the same standard
    /// input and output).
    /// </summary>
    [Fact]
    public void A_start_with_a_newer_release_downloads_and_applies_it_and_the_restarted_app_finds_no_update()
    {
        var release = new SeedRelease { Version = "1.1.0", Notes = "Faster start." };
        lock (api.Store.Gate)
            api.Store.Seed.Releases.Add(release);
        var printed = new StringBuilder();
        string Printed() { lock (printed) return printed.ToString(); }
        bool Shows(string text) => SpinWait.SpinUntil(() => Printed().Contains(text), TimeSpan.FromSeconds(60));
        // Started as the README starts it, from this repository's stubs/Host, built as these tests are.
        var project = Path.GetFullPath(Path.Combine(SourceDirectory(), "../../../stubs/Host"));
        var configuration = typeof(AppStartTests).Assembly.GetCustomAttribute<AssemblyConfigurationAttribute>()!.Configuration;
        using var host = new Process { StartInfo = new("dotnet", ["run", "-c", configuration, "--no-build", "--project", project]) { RedirectStandardInput = true, RedirectStandardOutput = true } };
        host.StartInfo.Environment["ZENDAVIA_HOST_DATA"] = Directory.CreateTempSubdirectory("zendavia-app").FullName;
        host.OutputDataReceived += (_, line) => { lock (printed) printed.Append(line.Data).Append('\n'); };
        try
        {
            host.Start();
            host.BeginOutputReadLine();
            Assert.True(Shows("(the updater applied 1.1.0)"), Printed());
            // The new start is at 1.1.0, which the feed has nothing newer than: it goes on to sign-in.
            Assert.True(Shows("VERSION 1.1.0"), Printed());
            host.StandardInput.WriteLine("type Email_Entry=ben@zendavia.test\ntype Password_Entry=Gravel#2024\ntap Log in");
            Assert.True(Shows("Zendavia has updated\nZendavia v1.1.0"), Printed());
            Assert.DoesNotContain("\n! ", Printed());
        }
        finally
        {
            lock (api.Store.Gate)
                api.Store.Seed.Releases.Remove(release);
            try { host.StandardInput.WriteLine("quit"); } catch (IOException) { }
        }
    }

    static string SourceDirectory([CallerFilePath] string path = "") => Path.GetDirectoryName(path)!;
}
