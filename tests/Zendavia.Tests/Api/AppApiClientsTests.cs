using System.Net;
using CommunityToolkit.Mvvm.Messaging;
using Refit;
using Microsoft.Maui.ApplicationModel;
using Zendavia.ApiClients;
using Zendavia.Extensions;
using Zendavia.Services;
using Zendavia.StateManagement;
using Zendavia.Tests.App;
using Zendavia.Shared.Contracts.Auth;
using Zendavia.Shared.Dtos.v1;
using Zendavia.Stores;
using V2 = Zendavia.ApiClients.V2;

namespace Zendavia.Tests.Api;

/// <summary>
/// Drives the app's own Refit clients, registered as ApiClientServiceCollectionExtensions does
/// (session-state and CSRF handlers, one shared cookie container), against stubs/ZendaviaApi at
/// the app's configured address. The clients get their own container and session store; the
/// header handlers read the booted app's device info and user session.
/// </summary>
[Collection(AppCollection.Name)]
public sealed class AppApiClientsTests : IClassFixture<BootedApp>
{
    private readonly string _email = $"tess-{Guid.NewGuid():N}@zendavia.test";
    private const string Password = "Lantern#2025";

    private readonly IServiceProvider _clients;
    private readonly ISessionStateStore _sessionState;

    public AppApiClientsTests(BootedApp app)
    {
        var booted = app.Host.Services;
        _clients = new ServiceCollection()
            .AddLogging()
            .AddSingleton<IMessenger>(new StrongReferenceMessenger())
            .AddSingleton<ISessionStateStore, SessionStateStore>()
            .AddSingleton(booted.GetRequiredService<IUserSession>())
            .AddSingleton(booted.GetRequiredService<IAppInfo>())
            .AddSingleton(booted.GetRequiredService<IDeviceInfoService>())
            .AddApiClientInfrastructure()
            .AddApiClients()
            .AddV2ApiClients()
            .BuildServiceProvider();
        _sessionState = _clients.GetRequiredService<ISessionStateStore>();
    }

    private T Client<T>() where T : notnull => _clients.GetRequiredService<T>();

    private Task<ApiResponse<string>> Register() =>
        Client<IAuthApiClient>().Register(new RegisterDto
        {
            Email = _email,
            Password = Password,
            DisplayName = "Tess",
            CountryId = 2,
            RecaptchaToken = string.Empty,
            RequestId = Guid.NewGuid(),
            RequestHash = "BLAH"
        });

    [Fact]
    public async Task A_gamer_registers_signs_in_reads_the_session_and_searches_games()
    {
        var auth = Client<V2.IAuthApiClient>();
        var games = Client<IGameApiClient>();

        Assert.True((await Register()).IsSuccessStatusCode);

        var login = await auth.Login(new LoginRequest(_email, Password, RememberMe: true));
        Assert.True(login.IsSuccessStatusCode);
        Assert.Equal(Zendavia.Shared.Domain.Enums.ProfileType.Primary, login.Content!.Profile.Type);
        Assert.True(_sessionState.Current!.IsAuthenticated);
        Assert.Equal(login.Content.Profile.Id, _sessionState.Current.ProfileId);

        var session = await auth.GetSession();
        Assert.Equal(login.Content.AccountId, session.Content!.AccountId);

        var found = await games.SearchGames("lantern", new PaginationQuery(1, 10));
        Assert.Equal(["Lantern Keeper", "Tidepool Lantern"], found.Content!.ZendaviaGames!.Items.Select(g => g.Name));

        // A POST passes the server's CSRF check only with the header the app's handler copies
        // from the cookie.
        await games.ToggleFavoritedGame(101);
        Assert.True((await games.GetGameDetails(101)).Content!.Ownership!.Favorite);
    }

    [Fact]
    public async Task A_wrong_password_starts_no_session()
    {
        var auth = Client<V2.IAuthApiClient>();
        await Register();

        var login = await auth.Login(new LoginRequest(_email, "Wrong#pass1"));

        Assert.Equal(HttpStatusCode.Unauthorized, login.StatusCode);
        Assert.Null(_sessionState.Current);
        Assert.Equal(HttpStatusCode.Unauthorized, (await auth.GetSession()).StatusCode);
    }

    [Fact]
    public async Task Refresh_rotates_the_session_and_logout_ends_it()
    {
        var auth = Client<V2.IAuthApiClient>();
        await Register();
        await auth.Login(new LoginRequest(_email, Password));

        Assert.True((await auth.Refresh()).IsSuccessStatusCode);
        Assert.True((await auth.GetSession()).IsSuccessStatusCode);

        Assert.True((await auth.Logout()).IsSuccessStatusCode);
        Assert.Equal(HttpStatusCode.Unauthorized, (await auth.GetSession()).StatusCode);
    }
}
