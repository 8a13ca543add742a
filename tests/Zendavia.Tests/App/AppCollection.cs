using System.Net.Sockets;
using System.Reflection;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.AspNetCore.Builder;
using Xunit.Sdk;
using Zendavia.Environmental;
using Zendavia.Host;
using Zendavia.Pages;
using Zendavia.Pages.Gamers;
using Zendavia.StateManagement;
using Zendavia.ViewModels;
using ZendaviaApi;

namespace Zendavia.Tests.App;

/// <summary>
/// The tests that start the app: MAUI's Application.Current is static, so they run one class at a
/// time, against stubs/ZendaviaApi at the address the app's own appsettings.json names.
/// </summary>
[CollectionDefinition(Name), NoAppExceptions]
public sealed class AppCollection : ICollectionFixture<ApiServer>
{
    public const string Name = "App";
}

/// <summary>
/// Fails an app test whose run printed an app exception (a "! " line of the hosts' output): the app's
/// own handler marks what a click handler throws handled, so the test would pass over it.
/// </summary>
public sealed class NoAppExceptionsAttribute : BeforeAfterTestAttribute
{
    public override void After(MethodInfo methodUnderTest)
    {
        string printed;
        lock (BootedApp.Output)
        {
            printed = BootedApp.Printed.ToString();
            BootedApp.Printed.GetStringBuilder().Clear();
        }
        if (printed.Split('\n').Any(line => line.StartsWith("! ")))
            Assert.Fail($"The app threw:\n{printed}");
    }
}

/// <summary>stubs/ZendaviaApi in-process at BuildConstants.ApiBaseUrl (a stub already listening there is used as is).</summary>
public sealed class ApiServer : IAsyncLifetime
{
    private WebApplication? _server;

    /// <summary>The stand-in's in-memory store (a stub already listening is out of reach).</summary>
    public Store Store => _server?.Services.GetRequiredService<Store>() ?? throw new InvalidOperationException("The stand-in at the app's address was started outside the tests.");

    public async Task InitializeAsync()
    {
        var server = ZendaviaApiServer.Build(["--urls", BuildConstants.ApiBaseUrl]);
        try
        {
            await server.StartAsync();
            _server = server;
        }
        catch (IOException e) when (e.GetBaseException() is SocketException { SocketErrorCode: SocketError.AddressAlreadyInUse })
        {
            await server.DisposeAsync();
        }
    }

    public async Task DisposeAsync()
    {
        if (_server is not null)
            await _server.DisposeAsync();
    }
}

/// <summary>One app per test class, started through HostPlatform with its own data folder, shown at its login page.</summary>
public sealed class BootedApp : IDisposable
{
    public HostPlatform Host { get; }

    /// <summary>What the apps print (NoAppExceptionsAttribute reads it after each test).</summary>
    internal static readonly StringWriter Printed = new();
    internal static readonly TextWriter Output = TextWriter.Synchronized(Printed);

    public BootedApp()
    {
        // Each app starts as in a fresh process: an app booted before it in this test process left
        // its routes in Shell's route table, its recipients in the default messenger, and the
        // bootstrap's once-per-process flag set (so the new app would not register its own routes).
        typeof(Microsoft.Maui.Controls.Routing).GetMethod("Clear", BindingFlags.NonPublic | BindingFlags.Static)!.Invoke(null, null);
        WeakReferenceMessenger.Default.Reset();
        typeof(BootstrapViewModel).GetField("_initialized", BindingFlags.NonPublic | BindingFlags.Static)!.SetValue(null, false);
        Host = HostPlatform.Start(Directory.CreateTempSubdirectory("zendavia-app").FullName, Output);
        Until(() => Host.CurrentPage is LoginPage);
    }

    /// <summary>Shows the page in front (as the host's screen does) until the condition holds or 30 seconds pass.</summary>
    public bool Until(Func<bool> condition)
    {
        var deadline = DateTime.UtcNow.AddSeconds(30);
        while (!condition())
        {
            if (DateTime.UtcNow > deadline)
                return false;
            Host.Render();
            Thread.Sleep(100);
        }
        return true;
    }

    /// <summary>
    /// Signs in from the login page and goes on to the gamer home page. The stub keeps its state for
    /// the whole run, so the account type is asked only at an account's first sign-in (the free one
    /// is taken); later sign-ins of a debug build list the profiles (the named one is taken).
    /// </summary>
    public void SignIn(string email, string password, string profile)
    {
        Host.Execute($"type Email_Entry={email}");
        Host.Execute($"type Password_Entry={password}");
        Host.Execute("tap Log in");
        var session = Host.Services.GetRequiredService<IUserSession>();
        Assert.True(Until(() => session.IsAuthenticated && Host.CurrentPage is AccountTypeSelectionPage or FamilyProfilePage
            || session.IsAccountTypeSelected && Host.CurrentPage is HomePage), Host.Render());
        if (Host.CurrentPage is HomePage)
            return;
        if (Host.CurrentPage is AccountTypeSelectionPage)
        {
            Host.Execute("tap Free");
            Host.Execute("tap Select account");
        }
        else
        {
            // The profiles answer taps once the page has initialized.
            Assert.True(Until(() => Host.CurrentPage is FamilyProfilePage { Initialization.IsCompleted: true }), Host.Render());
            Host.Execute($"tap {profile}");
        }
        Assert.True(Until(() => Host.CurrentPage is HomePage), Host.Render());
    }

    /// <summary>Shows home: its navbar item, then the switch's end (its overlay takes no clicks until the page is in).</summary>
    public void HomeNav()
    {
        if (Host.CurrentPage is HomePage)
            return;
        Host.Execute("tap Home_Nav");
        var shell = (Zendavia.Shells.GamerAppShell)Host.Window.Page!;
        Assert.True(Until(() => Host.CurrentPage is HomePage && !shell.ViewModel.SelectFlyoutCommand.IsRunning), Host.Render());
    }

    public void Dispose() => Host.Dispose();
}
