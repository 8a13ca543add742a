/*
 * Unit tests that build each account-side service directly over a ServiceTestHttp stub, which
 * answers registered "METHOD /path" routes with a canned body and status, records each request's
 * body and query, and hands out typed API clients. Each test checks how a service turns stubbed
 * answers, including failure statuses, into counts, results, nulls or empty collections.
 * Registering a route again makes later calls get the new answer, which the tests use to switch a
 * route from success to failure.
 */
using System.Net;
using MapsterMapper;
using Microsoft.Extensions.Logging.Abstractions;
using Zendavia.ApiClients;
using Zendavia.ApiClients.V2;
using Zendavia.Services;
using Zendavia.Services.Accounts;
using Zendavia.Shared.Contracts.Notifications;
using Zendavia.Shared.Dtos.v1;
using Zendavia.Shared.Dtos.v1.Accounts;
using Zendavia.Shared.Dtos.v1.Stores;
using Zendavia.Shared.Enums;
using Zendavia.Utilities;

namespace Zendavia.Tests.Services;

public class AccountServicesTests
{
    [Fact]
    public async Task Notifications_count_unread_by_sender_and_marking_read_recounts()
    {
        // The first notification carries a sender name and a third id, while the second has
        // neither; after loading, the service counts them as one friend and one account
        // notification.
        var friend = Guid.NewGuid();
        var system = Guid.NewGuid();
        var http = new ServiceTestHttp()
            .On("GET /notifications", new[]
            {
                new NotificationResponse(friend, Guid.NewGuid(), Guid.NewGuid(), "Ada", "Hi", false, DateTimeOffset.UtcNow),
                new NotificationResponse(system, Guid.NewGuid(), null, "", "Welcome", false, DateTimeOffset.UtcNow),
            })
            .On("POST /notifications/read", null, HttpStatusCode.NoContent);
        var service = new NotificationService(NullLogger<NotificationService>.Instance, new Mapper(), http.Client<Zendavia.ApiClients.V2.INotificationsApiClient>());
        // Counts NotificationsUpdated raises: one after the load and one after the mark-read call,
        // hence the 2 asserted at the end.
        var updates = 0;
        service.NotificationsUpdated += () => updates++;

        await service.EnsureLoadedAsync();
        Assert.Equal((1, 1), (service.NotificationCounts.FriendsCount, service.NotificationCounts.AccountCount));

        // Marking the friend notification read drops the friend count from 1 to 0 and leaves the
        // account count at 1.
        Assert.True(await service.MarkNotificationsRead([friend]));
        Assert.Equal((0, 1), (service.NotificationCounts.FriendsCount, service.NotificationCounts.AccountCount));
        // The mark-read request is the last one recorded, and its body names the friend
        // notification's sender id.
        Assert.Contains(friend.ToString(), http.Requests.Last().Body);
        Assert.Equal(2, updates);
    }

    [Fact]
    public async Task Language_is_fetched_on_demand_and_applied_as_the_app_culture()
    {
        var http = new ServiceTestHttp().On("GET /languages", new[] { new { id = 7, name = "Deutsch", code = "de-DE" } });
        var service = new LanguageService(NullLogger<LanguageService>.Instance, http.Client<IPublicApiClient>(), null!);

        // Only id 7 is served by the languages route, so id 8 resolves to null.
        Assert.Null(await service.TryResolveLanguageAsync(8));
        var language = await service.TryResolveLanguageAsync(7);

        // Applying the language sets AppCulture.Current from the language's code, "de-DE".
        service.ApplyCulture(language!);
        Assert.Equal("de-DE", AppCulture.Current.Name);
    }

    [Fact]
    public async Task Product_tag_action_reports_whether_the_server_applied_it()
    {
        var http = new ServiceTestHttp().On("POST /product-user-tags", null, HttpStatusCode.NoContent);
        var service = new ProductUserTagService(NullLogger<ProductUserTagService>.Instance, http.Client<IAccountsApiClient>());

        // A 204 answer counts as applied, and the posted body carries the product id 42.
        Assert.True(await service.ExecuteAction(42, ProductUserTagActionType.ToggleBookmark));
        Assert.Contains("42", http.Requests.Single().Body);

        // The same route now answers 400, so the same action reports false.
        http.On("POST /product-user-tags", null, HttpStatusCode.BadRequest);
        Assert.False(await service.ExecuteAction(42, ProductUserTagActionType.ToggleBookmark));
    }

    [Fact]
    public async Task Failed_account_type_selection_is_a_failure_result()
    {
        var http = new ServiceTestHttp().On("POST /onboarding/account-type", null, HttpStatusCode.InternalServerError);
        var service = new OnboardingService(http.Client<IOnboardingClient>(), NullLogger<OnboardingService>.Instance);

        // The 500 answer becomes a result object, not an exception: Success is false, Data is null
        // and Error is set.
        var result = await service.UserSelectedType();

        Assert.False(result.Success);
        Assert.Null(result.Data);
        Assert.NotNull(result.Error);
    }

    [Fact]
    public async Task Player_modes_are_empty_when_the_call_fails()
    {
        // No route is registered here, so the call fails and Get yields an empty collection.
        var service = new PlayerModeService(NullLogger<PlayerModeService>.Instance, new ServiceTestHttp().Client<IPublicApiClient>());

        Assert.Empty(await service.Get());
    }

    [Fact]
    public async Task Streamable_library_reads_every_page_and_a_failed_page_fails_the_read()
    {
        // A single page with TotalPages 1 holds the game with id 5 that the lookup below finds.
        var http = new ServiceTestHttp().On("GET /games/streamable", new PaginationDto<StreamableGameDto>
        {
            Items = [new StreamableGameDto { Id = 5, Name = "Orbit" }],
            TotalPages = 1,
            TotalCount = 1,
        });
        var mapper = new Mapper(Zendavia.Mappers.MapsterConfig.Build());
        var service = new StreamableLibraryService(NullLogger<StreamableLibraryService>.Instance, mapper,
            http.Client<ILibraryApiClient>(), null!);

        Assert.Equal(5, (await service.GetLibraryGameAtIdWithoutSideEffects(5))!.Id);

        // One failed page makes the whole read return null, not a partial list.
        http.On("GET /games/streamable", null, HttpStatusCode.ServiceUnavailable);
        Assert.Null(await service.GetAllLibraryGamesWithoutSideEffects());
    }

    [Fact]
    public async Task Organization_is_read_and_mapped_and_a_failed_read_is_null()
    {
        var http = new ServiceTestHttp().On("GET /organizations/1", new StoreOrganizationDto { Id = 1, Name = "Lantern Works" });
        var service = new OrganizationService(NullLogger<OrganizationService>.Instance, new Mapper(Zendavia.Mappers.MapsterConfig.Build()),
            http.Client<IOrganizationsApiClient>(), null!);

        // Only organization 1 is registered, so Get(1) is mapped to a model named "Lantern Works"
        // and Get(2) fails and returns null.
        Assert.Equal("Lantern Works", (await service.Get(1))!.Name);
        Assert.Null(await service.Get(2));
    }

    [Fact]
    public async Task Library_reads_every_inventory_page_hidden_games_included_and_a_failed_page_fails_the_read()
    {
        // TotalPages is 2 and the stub answers both page requests with this same one-item page, so
        // reading every page yields 2 items.
        var http = new ServiceTestHttp().On("GET /games/inventory", new PaginationDto<EntitlementGameDto>
        {
            Items = [new EntitlementGameDto { Id = 5, Name = "Orbit" }],
            TotalPages = 2,
            TotalCount = 2,
        });
        var service = new LibraryService(NullLoggerFactory.Instance, http.Client<IGameApiClient>(), http.Client<ILibraryApiClient>(),
            http.Client<IAccountsApiClient>(), http.Client<IInvoiceApiClient>(), new Mapper(Zendavia.Mappers.MapsterConfig.Build()), null!);

        Assert.Equal(2, (await service.GetAllLibraryGamesWithoutSideEffects())!.Count);
        // The last request is the second page, and it asks for hidden games as well.
        Assert.Contains("PageNumber=2", http.Requests.Last().Query);
        Assert.Contains("includeHidden=true", http.Requests.Last().Query, StringComparison.OrdinalIgnoreCase);

        http.On("GET /games/inventory", null, HttpStatusCode.ServiceUnavailable);
        Assert.Null(await service.GetAllLibraryGamesWithoutSideEffects());
    }

    [Fact]
    public void Battlestate_games_on_disk_are_listed_unnamed_while_the_launcher_settings_cannot_be_read()
    {
        // A temporary install root holds one game folder with an exe and a ConsistencyInfo version
        // file, beside a settings file that is not valid JSON.
        var root = Directory.CreateTempSubdirectory().FullName;
        var game = Directory.CreateDirectory(Path.Combine(root, "games", "Escape from Tarkov")).FullName;
        File.WriteAllText(Path.Combine(game, "EscapeFromTarkov.exe"), "");
        File.WriteAllText(Path.Combine(game, "ConsistencyInfo"), "{\"Version\":\"0.16.1\"}");
        File.WriteAllText(Path.Combine(root, "settings"), "{ not json");
        var scanner = new Zendavia.Services.Accounts.Launchers.Battlestate.BsgLibraryScanner(NullLogger.Instance);

        // The scan gets the settings path, a logs path and the list of game folders to look in.
        var scan = scanner.Scan(new(Path.Combine(root, "settings"), Path.Combine(root, "logs"), [Path.Combine(root, "games")]), false);

        // The game is still found on disk and reported installed as "eft", but without a name, and
        // its id is listed among the games whose details could not be read.
        var entry = Assert.Single(scan.Entries);
        Assert.Equal(("eft", null, InstallStatus.Installed), (entry.GameId, entry.Name, entry.InstallStatus));
        Assert.Contains("eft", scan.UnreadableGameIds);
    }
}
