/*
 * Tests services that need the booted app's service provider, dispatcher and shell. Each test
 * builds its own UserSession through Session() and gives the services that session directly. Data
 * comes from the in-memory SQLite repository or from ServiceTestHttp answering the Refit clients.
 * View models and popups are created and read on the host dispatcher. The covered services are
 * library cache invalidation, page information with its opt-outs, organization store paging and
 * the two library filter panel builders.
 */
using System.Net;
using CommunityToolkit.Mvvm.Messaging;
using MapsterMapper;
using Microsoft.Extensions.Logging.Abstractions;
using Zendavia.ApiClients;
using Zendavia.ApiClients.V2;
using Zendavia.Shared.Contracts.Auth;
using Zendavia.Shared.Contracts.Profiles;
using Zendavia.Shared.Dtos.v1;
using Zendavia.Shared.Dtos.v1.Stores;
using Zendavia.Filtering;
using Zendavia.Models;
using Zendavia.Models.PageInformation;
using Zendavia.Services;
using Zendavia.Services.Abstractions;
using Zendavia.Services.Accounts;
using Zendavia.Services.Accounts.Library;
using Zendavia.Services.Profiles;
using Zendavia.Shared.Domain.Enums;
using Zendavia.Shared.Enums;
using Zendavia.Shared.Enums.Filters;
using Zendavia.Shells.Abstractions;
using Zendavia.StateManagement;
using Zendavia.Tests.App;
using Zendavia.ViewModels;
using Zendavia.ViewModels.Library;
using Zendavia.ViewModels.PageInformation;
using CachedLibrary = LormeDor.Domain.Models.LibraryCacheScope;

namespace Zendavia.Tests.Services;

/// <summary>
/// Services whose rules need the running app (its session, popups, view models); each test starts
/// its own session on the app's UserSession rather than signing in, and answers the API in-process.
/// </summary>
[Collection(AppCollection.Name)]
public class SessionServicesTests(BootedApp app) : IClassFixture<BootedApp>
{
    /// <summary>
    /// The record is enough for the page information service: an opt-out key and a definition, with
    /// no real page behind them.
    /// </summary>
    private sealed record InformationPage(OptOutKey OptOutKey, PageInformationDefinition PageInformation) : IPageWithInformation;

    /// <summary>The app's UserSession with a user and a profile, on a messenger of its own so the running app doesn't react.</summary>
    private UserSession Session()
    {
        // ActivatorUtilities takes the messenger given here and resolves the other constructor
        // arguments from the app's services.
        var session = ActivatorUtilities.CreateInstance<UserSession>(app.Host.Services, new WeakReferenceMessenger());
        // The session gets an account with a gamer role and a session response with a primary
        // profile. A fresh profile id is then selected, so the tests can read the session's
        // account and profile ids.
        session.StartSession(new Account { AccountRoles = [new AccountRole { Role = Role.Gamer }] });
        session.StartSession(new UserSessionResponse(Guid.NewGuid(), "1", default, false, true, false,
            new SessionResponseProfile(Guid.NewGuid(), ProfileType.Primary, default)));
        session.SelectProfile(Guid.NewGuid(), null);
        return session;
    }

    [Fact]
    public async Task Library_invalidation_drops_only_the_signed_in_profiles_cache()
    {
        // Two cached scopes share the account but not the profile. Only the session's own profile
        // should lose its row.
        var session = Session();
        var repository = new Repository(new RepositoryTests.InMemoryContexts());
        var otherProfile = Guid.NewGuid();
        await repository.ExecuteAsync(context =>
        {
            context.LibraryCacheScopes.AddRange(
                new CachedLibrary { Id = Guid.NewGuid(), AccountId = session.AccountId, ProfileId = session.ProfileId },
                new CachedLibrary { Id = Guid.NewGuid(), AccountId = session.AccountId, ProfileId = otherProfile });
            return context.SaveChangesAsync();
        });

        // Invalidate is not awaited here, so the deletion is polled for below instead of being
        // checked once.
        new LibraryCacheService(repository, session, NullLogger<LibraryCacheService>.Instance).Invalidate(LibraryCacheScope.Library);

        // Only the other profile's row may survive, as the final count shows.
        Assert.True(app.Until(() => repository.CountAsync<CachedLibrary>(cached => cached.ProfileId == session.ProfileId).Result == 0));
        Assert.Equal(1, await repository.CountAsync<CachedLibrary>(cached => cached.ProfileId == otherProfile));
    }

    [Fact]
    public async Task Page_information_is_skipped_when_opted_out_and_a_cleared_box_removes_the_opt_out()
    {
        var host = app.Host;
        var session = Session();
        // Keys follow the handler's "METHOD /path" form. The GET reports BookmarksHelp as opted
        // out, and the DELETE of that opt-out answers 204.
        var http = new ServiceTestHttp()
            .On($"GET /profiles/{session.ProfileId}/opt-outs", new ProfileOptOutsResponse([OptOutKey.BookmarksHelp]))
            .On($"DELETE /profiles/{session.ProfileId}/opt-outs/{OptOutKey.BookmarksHelp}", null, HttpStatusCode.NoContent);
        // The profile service reads opt-outs through the in-process client and the test's session.
        var profiles = new ProfileService(NullLogger<ProfileService>.Instance, http.Client<IProfilesApiClient>(), session);
        var pageInformation = ActivatorUtilities.CreateInstance<PageInformationService>(host.Services, profiles);
        var page = new InformationPage(OptOutKey.BookmarksHelp, new PageInformationDefinition
        {
            Title = "Bookmarks",
            Version = 1,
            Sections = [new PageInformationSection { Body = "Games you bookmark gather here." }],
        });

        // Without force, the opted-out page is skipped, so this call finishes without a popup. The
        // 30-second cap keeps the test from hanging if it doesn't finish.
        await host.Dispatcher.Run<Task>(() => pageInformation.RequestShowAsync(page)).WaitAsync(TimeSpan.FromSeconds(30));

        // With force, the popup shows despite the opt-out. The task is kept and awaited only after
        // Done closes the popup.
        var shown = host.Dispatcher.Run<Task>(() => pageInformation.RequestShowAsync(page, force: true));
        Assert.True(app.Until(() => host.Render().Contains("Games you bookmark gather here.")), host.Render());
        // Dismiss is cleared before Done so that closing the popup removes the opt-out instead of
        // keeping it.
        host.Dispatcher.Run(() => ((PageInformationPopupViewModel)((AppShellBase)host.Window.Page!).ActivePopup!.BindingContext).Dismiss = false);
        Assert.Equal("tapped", host.Execute("tap Done"));
        await shown.WaitAsync(TimeSpan.FromSeconds(30));

        // The opt-out is gone, and a DELETE reached the API.
        Assert.False(await profiles.IsOptedOutAsync(page.OptOutKey));
        Assert.Contains(http.Requests, request => request.Route.StartsWith("DELETE "));
    }

    [Fact]
    public async Task Organization_store_page_hands_its_paging_to_the_callers_filter()
    {
        // The response holds one item on a page of size 1, out of two games on two pages.
        var http = new ServiceTestHttp().On("GET /store/games/organizations/1", new PaginationDto<StoreGameSummaryDto>
        {
            Items = [new StoreGameSummaryDto { Id = 101, Name = "Tidepool Lantern" }],
            TotalPages = 2,
            TotalCount = 2,
            PageSize = 1,
        });
        // The mapper uses the app's Mapster configuration, so the DTOs are mapped as the app maps
        // them.
        var service = new OrganizationStoreService(NullLogger<OrganizationStoreService>.Instance, new Mapper(Zendavia.Mappers.MapsterConfig.Build()),
            http.Client<IStoreApiClient>());
        // The filter view model is created on the dispatcher with "Store" as its extra argument.
        // Its other dependencies come from the app.
        var filter = app.Host.Dispatcher.Run(() => ActivatorUtilities.CreateInstance<GameFilterViewModel>(app.Host.Services, "Store"));
        var paging = new PaginationFilter { PageSize = 1 };

        var games = await service.GetStoreGames(filter, paging, 1);

        Assert.Single(games);
        // The paging object passed in comes back holding the response's total count and total
        // pages.
        Assert.Equal((2, 2), (paging.TotalCount, paging.TotalPages));
    }

    [Fact]
    public void Library_filter_panel_sections_select_on_the_panel_they_were_built_for()
    {
        var services = app.Host.Services;

        // The panel is built on the dispatcher. Its first section starts selected.
        var panel = app.Host.Dispatcher.Run(() => services.GetRequiredService<ILibraryFilterViewModelBuilder>().BuildGeneralLibraryFilterAsync());
        Assert.Same(panel.Sections[0], panel.SelectedSection);
        var metadata = panel.Sections.OfType<MetadataViewModelSection>().Single();
        // Running a section's select command makes that section the panel's selected one.
        metadata.SelectCommand.Execute(null);

        Assert.Same(metadata, panel.SelectedSection);
    }

    [Fact]
    public void Local_library_filter_panel_carries_the_existing_picks_and_cannot_be_saved_to_the_account()
    {
        var services = app.Host.Services;
        // The existing filter has Archived picked among its platforms, and that pick must survive
        // into the built panel.
        var existing = new LibraryFilter();
        existing.PlatformsSection.FilterSet.Add(UnflaggedGamePlatformType.Archived);

        var panel = app.Host.Dispatcher.Run(() => services.GetRequiredService<ILocalLibraryFilterViewModelBuilder>().BuildAsync(existing));

        // A filter generated from the panel still holds the Archived pick.
        Assert.Contains(UnflaggedGamePlatformType.Archived, panel.GenerateFilter().PlatformsSection.FilterSet);
        // The local panel can't be saved to the account.
        Assert.False(panel.CanSave);
    }
}
