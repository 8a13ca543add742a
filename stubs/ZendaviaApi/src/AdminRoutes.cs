// Stands in for the Zendavia backend's v1 admin routes (IAdminApiClient) that the admin console's
// pages call: statistics, kollection lists and sets, game searches, product builds, product
// versions and skins, worked out from the in-memory store; only accounts whose role is Admin may
// call them.
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.DependencyInjection;
using Zendavia.Shared.Constants;
using Zendavia.Shared.Dtos.v1;
using Zendavia.Shared.Dtos.v1.Admins;
using Zendavia.Shared.Dtos.v1.Admins.GamingEvents;
using Zendavia.Shared.Enums;

namespace ZendaviaApi;

public static class AdminRoutes
{
    /// <summary>Endpoint filter: 403 unless the session's account holds the admin role.</summary>
    private static async ValueTask<object?> RequireAdmin(EndpointFilterInvocationContext context, EndpointFilterDelegate next)
    {
        var ctx = context.HttpContext;
        var store = ctx.RequestServices.GetRequiredService<Store>();
        bool admin;
        lock (store.Gate)
            admin = store.AccountOf(ctx.Current()).Role == Role.Admin;
        return admin ? await next(context) : Http.Error(403, "Forbidden", "Only admins may do this.");
    }

    /// <summary>The seeded kollections are the desktop lists the public routes serve, all enabled.</summary>
    private static IEnumerable<AdminKollectionListDto> KollectionLists(Store store, bool? isMobile) =>
        store.Seed.Kollections.Where(_ => isMobile != true).OrderBy(k => k.SortOrder).Select(k => new AdminKollectionListDto
        {
            Id = k.Id, Name = k.Name, SortOrder = k.SortOrder, Variant = k.Variant, Enabled = true,
            GameCount = k.GameIds.Count(id => store.Game(id) is not null)
        });

    private static IEnumerable<AdminKollectionSetResponse> KollectionSets(Store store, bool? isMobile) =>
        store.KollectionSets.Where(s => isMobile is null || s.IsMobile == isMobile).OrderBy(s => s.StartDate).ThenBy(s => s.Id);

    private static AdminGameDto Game(SeedGame g) => new()
    {
        Id = g.Id,
        Name = g.Name,
        Cover = g.Cover ?? string.Empty,
        BackgroundTitleCard = g.BackgroundTitleCard ?? string.Empty,
        RecordStatus = RecordStatus.Active,
        ExternalGameSources = g.Platforms.Select(p => new AdminExternalGameSourceDto
        {
            ProductSourceId = ProductSourceTypes.InternalNameToId(p.InternalName), ExternalId = p.ExternalId, RecordStatus = RecordStatus.Active
        }).ToList(),
        Developers = g.Developers.Select(d => new DeveloperDto { Name = d }).ToList(),
        Publishers = g.Publishers.Select(p => new PublisherDto { Name = p }).ToList()
    };

    /// <summary>Catalogue games whose name holds the search, by name.</summary>
    private static IEnumerable<SeedGame> GamesNamed(Store store, string name) =>
        store.Seed.Games.Where(g => g.Name.Contains(name.Trim(), StringComparison.OrdinalIgnoreCase)).OrderBy(g => g.Name);

    public static void Map(Api api)
    {
        var g = api.V1Authed.MapGroup("/admins").AddEndpointFilter(RequireAdmin);

        // GetSolrelioStatistics: accounts by role, games and organizations.
        g.MapGet("/solrelio-statistics", (Store store) =>
        {
            lock (store.Gate)
                return Http.V1(new SolrelioStatisticsDto
                {
                    GamerCount = store.Accounts.Count(a => a.Role == Role.Gamer),
                    DevCount = store.Accounts.Count(a => a.Role == Role.Developer),
                    SuperDevCount = store.Accounts.Count(a => a.Role == Role.SuperDeveloper),
                    AdminCount = store.Accounts.Count(a => a.Role == Role.Admin),
                    GamesCount = store.Seed.Games.Count,
                    OrgCount = store.Seed.Organizations.Count
                });
        });

        // GetEnabledKollectionLists / GetKollectionLists (the page asked for).
        g.MapGet("/kollection-lists/enabled", (HttpContext ctx, Store store) =>
        {
            lock (store.Gate)
                return Http.V1(KollectionLists(store, Http.Bool(ctx, "isMobile")).Where(k => k.Enabled).ToList());
        });
        g.MapGet("/kollection-lists", (HttpContext ctx, Store store) =>
        {
            lock (store.Gate)
                return Http.V1(Http.Paginate(KollectionLists(store, Http.Bool(ctx, "isMobile")), Http.Page(ctx)));
        });

        // Kollection sets (the console's events): enabled ones, a page of all, and a new one.
        g.MapGet("/kollection-sets/enabled", (HttpContext ctx, Store store) =>
        {
            lock (store.Gate)
                return Http.V1(KollectionSets(store, Http.Bool(ctx, "isMobile")).Where(s => s.Enabled).ToList());
        });
        g.MapGet("/kollection-sets", (HttpContext ctx, Store store) =>
        {
            lock (store.Gate)
                return Http.V1(Http.Paginate(KollectionSets(store, Http.Bool(ctx, "isMobile")), Http.Page(ctx)));
        });
        g.MapPost("/kollection-sets", async (HttpContext ctx, Store store) =>
        {
            var request = await Http.Body<AdminKollectionSetRequest>(ctx, ApiJson.V1);
            if (request is null || string.IsNullOrWhiteSpace(request.Name))
                return Http.Error(400, SolrelioErrorCode.Validation, "A kollection set needs a name.");
            if (request.EndDate < request.StartDate)
                return Http.Error(400, SolrelioErrorCode.Validation, "A kollection set cannot end before it starts.");
            lock (store.Gate)
            {
                var now = DateTime.UtcNow;
                var set = new AdminKollectionSetResponse
                {
                    Id = store.NextId(), Name = request.Name.Trim(), Description = request.Description, Enabled = request.Enabled,
                    IsMobile = request.IsMobile, BackgroundColorArgb = request.BackgroundColorArgb, BannerColorArgb = request.BannerColorArgb,
                    StartDate = request.StartDate, EndDate = request.EndDate, CreatedDate = now, UpdatedDate = now
                };
                store.KollectionSets.Add(set);
                return Http.V1(set);
            }
        });

        // SearchGames (versioning) and GetProductsWithZendaviaExternalProducts (builds: only games
        // that Zendavia itself ships can have builds).
        g.MapGet("/products/games/{name}", (string name, HttpContext ctx, Store store) =>
        {
            lock (store.Gate)
                return Http.V1(Http.Paginate(GamesNamed(store, name).Select(Game), Http.Page(ctx)));
        });
        g.MapGet("/products/games/zendavia/{productName}", (string productName, HttpContext ctx, Store store) =>
        {
            lock (store.Gate)
                return Http.V1(Http.Paginate(GamesNamed(store, productName)
                    .Where(x => x.Platforms.Any(p => ProductSourceTypes.InternalNameToId(p.InternalName) == ProductSourceTypes.ZendaviaId))
                    .Select(Game), Http.Page(ctx)));
        });

        // AssignProductAsVersionOfOtherProduct: the second game becomes a version of the first.
        g.MapPut("/products/{parentId:long}/version/{versionId:long}", (long parentId, long versionId, Store store) =>
        {
            lock (store.Gate)
            {
                if (store.Game(parentId) is null)
                    return Http.NotFound($"Game {parentId}");
                if (store.Game(versionId) is null)
                    return Http.NotFound($"Game {versionId}");
                if (parentId == versionId || store.ProductVersions.GetValueOrDefault(parentId) == versionId)
                    return Http.Error(400, SolrelioErrorCode.Validation, "A game cannot be a version of itself or of its own version.");
                store.ProductVersions[versionId] = parentId;
                return Results.NoContent();
            }
        });

        // GetAllBuildsForProduct: the game's builds, newest first.
        g.MapGet("/product-builds/{productId:long}", (long productId, HttpContext ctx, Store store) =>
        {
            lock (store.Gate)
            {
                if (store.Game(productId) is null)
                    return Http.NotFound($"Game {productId}");
                return Http.V1(Http.Paginate(store.ProductBuilds.Where(b => b.ProductId == productId).OrderByDescending(b => b.CreatedDate), Http.Page(ctx)));
            }
        });

        // GetAll (skins): the seeded skins, highest priority first.
        g.MapGet("/solrelio-skins", (Store store) =>
        {
            lock (store.Gate)
                return Http.V1(store.Seed.Skins.OrderByDescending(s => s.Priority).Select(s => new SolrelioSkinDto
                {
                    Id = s.Id, Name = s.Name, Description = s.Description, Priority = s.Priority, StartDate = s.StartDate, EndDate = s.EndDate
                }).ToList());
        });
    }
}
