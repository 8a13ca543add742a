// Stands in for the rest of the Zendavia backend's admin routes that the console's pages call:
// Kai queries, suggested games, admin game filters, product links, gaming key features,
// prospective products, the trailer review queue (v1 IAdminApiClient) and the feature flags (v2
// IAdminFeatureFlagsClient), worked out from the in-memory store; admins only.
using System.Globalization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Zendavia.Shared.Constants;
using Zendavia.Shared.Contracts.FeatureFlags;
using Zendavia.Shared.Domain.Constants.FeatureFlags;
using Zendavia.Shared.Dtos.v1;
using Zendavia.Shared.Dtos.v1.Admins;
using Zendavia.Shared.Dtos.v1.Admins.ProductLinks;
using Zendavia.Shared.Dtos.v1.Admins.Reframe;
using Zendavia.Shared.Enums;

namespace ZendaviaApi;

public static class AdminContentRoutes
{
    /// <summary>The kinds of Kai query the console keeps (a daily one has a day, one query a day).</summary>
    public static readonly string[] KaiQueryTypes = ["Plain", "Image", "Daily", "Zendavia Plus"];

    /// <summary>The pages an admin game filter is for.</summary>
    public static readonly string[] FilterTypes = ["Library", "Store", "GeForceNOW"];

    private static DateTime? Date(HttpContext ctx, string key) =>
        DateTime.TryParse(Http.Str(ctx, key), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out var d) ? d.Date : null;

    private static IResult? CheckKaiQuery(string? title, string? query, string type, DateTime? dailyDate) =>
        string.IsNullOrWhiteSpace(title) || string.IsNullOrWhiteSpace(query)
            ? Http.Error(400, SolrelioErrorCode.Validation, "A Kai query needs a title and a query.")
            : type == "Daily" && dailyDate is null
                ? Http.Error(400, SolrelioErrorCode.Validation, "A daily Kai query needs a day.")
                : null;

    private static List<AdminSuggestedGameDto> SuggestedGames(Store store) =>
        store.SuggestedGames.OrderBy(x => x.SortOrder).Select(x => (Row: x, Game: store.Game(x.ProductId)!)).Select(x => new AdminSuggestedGameDto
        {
            ProductId = x.Row.ProductId, ProductSourceId = x.Row.ProductSourceId, SortOrder = x.Row.SortOrder,
            Game = new AdminSuggestedDto
            {
                Id = x.Game.Id, Name = x.Game.Name, Cover = x.Game.Cover, Background = x.Game.Background, ReleaseDateUtc = x.Game.ReleaseDate,
                RawReleaseDate = x.Game.ReleaseDate?.ToString("yyyy-MM-dd") ?? string.Empty
            }
        }).ToList();

    /// <summary>A link's type is one of the known storefronts, and its address (if any) a web address.</summary>
    private static IResult? CheckLink(AdminProductLinkRequest? request) =>
        request is null || !GameStorefrontTypes.GetAll().Contains(request.Type)
            ? Http.Error(400, SolrelioErrorCode.Validation, $"A link's type is one of {string.Join(", ", GameStorefrontTypes.GetAll())}.")
            : request.Url is { } url && !(Uri.TryCreate(url, UriKind.Absolute, out var uri) && uri.Scheme is "http" or "https")
                ? Http.Error(400, SolrelioErrorCode.Validation, $"{url} is not a web address.")
                : null;

    /// <summary>A render with its source as the store holds it (the source's hold is shared by all its renders).</summary>
    private static AdminReframeRenderDto Render(Store store, AdminReframeRenderDto render)
    {
        render.Source = store.Seed.ReframeSources.First(s => s.Id == render.Source.Id);
        return render;
    }

    /// <summary>The render's last verdict, or null while it awaits one.</summary>
    private static string? Verdict(AdminReframeRenderDto render) => render.Decisions.LastOrDefault()?.Verdict;

    private static bool InState(AdminReframeRenderDto render, ReframeQueueState state) => state switch
    {
        ReframeQueueState.Pending => Verdict(render) is null && render.Source.Hold is null,
        ReframeQueueState.Held => Verdict(render) is null && render.Source.Hold is not null,
        _ => Verdict(render) == state.ToString().ToLowerInvariant()
    };

    private static string Source(Store store, KnownFeatureFlag flag, bool isEnabled) =>
        store.FeatureFlagOverrides.TryGetValue(flag.FeatureName, out var own)
            ? own && !isEnabled ? "Prerequisite" : "Override"
            : flag.DefaultEnabled && !isEnabled ? "Prerequisite" : "Default";

    public static void Map(Api api, RouteGroupBuilder g)
    {
        // Kai queries: a page of one type (daily ones from minDate, before maxDate), the enabled
        // ones in order, a new one, its image, a batch save and a delete.
        g.MapGet("/kai-queries", (HttpContext ctx, Store store) =>
        {
            var type = Http.Str(ctx, "type");
            var (min, max) = (Date(ctx, "minDate"), Date(ctx, "maxDate"));
            lock (store.Gate)
                return Http.V1(Http.Paginate(store.KaiQueries
                    .Where(q => (type is null || q.Type == type) && (min is null || q.DailyDate >= min) && (max is null || q.DailyDate < max))
                    .OrderBy(q => q.DailyDate).ThenBy(q => q.Id), Http.Page(ctx)));
        });
        g.MapGet("/kai-queries/enabled", (HttpContext ctx, Store store) =>
        {
            var type = Http.Str(ctx, "type");
            lock (store.Gate)
                return Http.V1(store.KaiQueries.Where(q => q.Enabled && (type is null || q.Type == type)).OrderBy(q => q.SortOrder).ToList());
        });
        g.MapPost("/kai-queries", async (HttpContext ctx, Store store) =>
        {
            var dto = await Http.Body<CreatePremadeKaiQueryDto>(ctx, ApiJson.V1);
            if (dto is null || !KaiQueryTypes.Contains(dto.Type))
                return Http.Error(400, SolrelioErrorCode.Validation, $"A Kai query's type is one of {string.Join(", ", KaiQueryTypes)}.");
            if (CheckKaiQuery(dto.Title, dto.Query, dto.Type, dto.DailyDate) is { } error)
                return error;
            lock (store.Gate)
            {
                if (dto.Type == "Daily" && store.KaiQueries.Any(q => q.Type == "Daily" && q.DailyDate?.Date == dto.DailyDate!.Value.Date))
                    return Http.Error(409, SolrelioErrorCode.InvalidUserAction, $"There is already a daily Kai query for {dto.DailyDate:yyyy-MM-dd}.");
                var query = new AdminKaiQueryDto
                {
                    Id = store.NextId(), Title = dto.Title.Trim(), Query = dto.Query.Trim(), SortOrder = dto.SortOrder, DailyDate = dto.DailyDate?.Date, Type = dto.Type
                };
                store.KaiQueries.Add(query);
                return Http.V1(query);
            }
        });
        g.MapPost("/kai-queries/{id:long}/image", async (long id, HttpContext ctx, Store store) =>
        {
            var upload = await AdminRoutes.ImageUpload(ctx);
            lock (store.Gate)
            {
                if (store.KaiQueries.FirstOrDefault(q => q.Id == id) is not { } query)
                    return Http.NotFound($"Kai query {id}");
                if (upload is not { } image)
                    return Http.Error(400, SolrelioErrorCode.InvalidFileType, "A Kai query's image is an image file.");
                query.Image = AdminRoutes.ImageName($"kai-queries/{id}", image.Type);
                return Http.V1(new FileUploadResponseDto { FileName = query.Image });
            }
        });
        g.MapPut("/kai-queries/batch", async (HttpContext ctx, Store store) =>
        {
            var dtos = await Http.Body<List<UpdatePremadeKaiQueryDto>>(ctx, ApiJson.V1);
            if (dtos is null)
                return Http.Error(400, SolrelioErrorCode.Validation, "The body is not a list of Kai queries.");
            lock (store.Gate)
            {
                foreach (var dto in dtos)
                {
                    if (store.KaiQueries.FirstOrDefault(q => q.Id == dto.Id) is not { } query)
                        return Http.NotFound($"Kai query {dto.Id}");
                    if (CheckKaiQuery(dto.Title, dto.Query, query.Type, dto.DailyDate) is { } error)
                        return error;
                }
                foreach (var dto in dtos)
                {
                    var query = store.KaiQueries.First(q => q.Id == dto.Id);
                    (query.Title, query.Query, query.SortOrder, query.DailyDate, query.Enabled) = (dto.Title.Trim(), dto.Query.Trim(), dto.SortOrder, dto.DailyDate?.Date, dto.Enabled);
                }
                return Results.NoContent();
            }
        });
        g.MapDelete("/kai-queries/{id:long}", (long id, Store store) =>
        {
            lock (store.Gate)
                return store.KaiQueries.RemoveAll(q => q.Id == id) > 0 ? Results.NoContent() : Http.NotFound($"Kai query {id}");
        });

        // Suggested games: read and replaced as a whole list of catalogue games, each once.
        g.MapGet("/suggested-games", (Store store) =>
        {
            lock (store.Gate)
                return Http.V1(SuggestedGames(store));
        });
        g.MapPost("/suggested-games", async (HttpContext ctx, Store store) =>
        {
            var dtos = await Http.Body<List<CreateSuggestedGameDto>>(ctx, ApiJson.V1);
            if (dtos is null)
                return Http.Error(400, SolrelioErrorCode.Validation, "The body is not a list of suggested games.");
            if (dtos.Select(x => x.ProductId).Distinct().Count() != dtos.Count)
                return Http.Error(400, SolrelioErrorCode.Validation, "A game can be suggested only once.");
            lock (store.Gate)
            {
                if (dtos.FirstOrDefault(x => store.Game(x.ProductId) is null) is { } missing)
                    return Http.NotFound($"Game {missing.ProductId}");
                store.SuggestedGames.Clear();
                store.SuggestedGames.AddRange(dtos);
                return Http.V1(SuggestedGames(store));
            }
        });

        // Admin game filters: all, a new or changed one (id 0 is new), and a delete.
        g.MapGet("/admin-game-filters", (Store store) =>
        {
            lock (store.Gate)
                return Http.V1(store.AdminGameFilters.OrderBy(f => f.Id).ToList());
        });
        g.MapPost("/admin-game-filters", async (HttpContext ctx, Store store) =>
        {
            var dto = await Http.Body<AdminGameFilterDto>(ctx, ApiJson.V1);
            if (dto is null || string.IsNullOrWhiteSpace(dto.Name))
                return Http.Error(400, SolrelioErrorCode.Validation, "A filter needs a name.");
            if (!FilterTypes.Contains(dto.FilterType))
                return Http.Error(400, SolrelioErrorCode.Validation, $"A filter is for one of {string.Join(", ", FilterTypes)}.");
            lock (store.Gate)
            {
                if (dto.Genres.FirstOrDefault(id => store.Seed.Genres.All(x => x.Id != id)) is var genre and not 0)
                    return Http.NotFound($"Genre {genre}");
                if (dto.Id != 0 && store.AdminGameFilters.RemoveAll(f => f.Id == dto.Id) == 0)
                    return Http.NotFound($"Filter {dto.Id}");
                dto.Id = dto.Id == 0 ? store.NextId() : dto.Id;
                dto.Name = dto.Name.Trim();
                store.AdminGameFilters.Add(dto);
                return Http.V1(dto);
            }
        });
        g.MapDelete("/admin-game-filters/{id:long}", (long id, Store store) =>
        {
            lock (store.Gate)
                return store.AdminGameFilters.RemoveAll(f => f.Id == id) > 0 ? Results.NoContent() : Http.NotFound($"Filter {id}");
        });

        // Product links: a game's storefront links, one per storefront type.
        g.MapGet("/products/{productId:long}/product-links", (long productId, Store store) =>
        {
            lock (store.Gate)
                return store.Game(productId) is null ? Http.NotFound($"Game {productId}") : Http.V1(store.ProductLinks.GetValueOrDefault(productId) ?? []);
        });
        g.MapPost("/products/{productId:long}/product-links", async (long productId, HttpContext ctx, Store store) =>
        {
            var request = await Http.Body<AdminProductLinkRequest>(ctx, ApiJson.V1);
            if (CheckLink(request) is { } error)
                return error;
            lock (store.Gate)
            {
                if (store.Game(productId) is null)
                    return Http.NotFound($"Game {productId}");
                var links = store.ProductLinks.TryGetValue(productId, out var l) ? l : store.ProductLinks[productId] = [];
                if (links.Any(x => x.Type == request!.Type))
                    return Http.Error(409, SolrelioErrorCode.InvalidUserAction, $"The game already has a {request!.Type} link.");
                var link = new AdminProductLinkResponse { Id = store.NextId(), Type = request!.Type, Url = request.Url };
                links.Add(link);
                return Http.V1(link);
            }
        });
        g.MapPut("/products/{productId:long}/product-links/{id:long}", async (long productId, long id, HttpContext ctx, Store store) =>
        {
            var request = await Http.Body<AdminProductLinkRequest>(ctx, ApiJson.V1);
            if (CheckLink(request) is { } error)
                return error;
            lock (store.Gate)
            {
                var links = store.ProductLinks.GetValueOrDefault(productId) ?? [];
                if (links.FirstOrDefault(x => x.Id == id) is not { } link)
                    return Http.NotFound($"Link {id} of game {productId}");
                if (links.Any(x => x.Id != id && x.Type == request!.Type))
                    return Http.Error(409, SolrelioErrorCode.InvalidUserAction, $"The game already has a {request!.Type} link.");
                (link.Type, link.Url) = (request!.Type, request.Url);
                return Results.NoContent();
            }
        });
        g.MapDelete("/products/{productId:long}/product-links/{id:long}", (long productId, long id, Store store) =>
        {
            lock (store.Gate)
                return store.ProductLinks.GetValueOrDefault(productId)?.RemoveAll(x => x.Id == id) > 0
                    ? Results.NoContent() : Http.NotFound($"Link {id} of game {productId}");
        });

        // Gaming key features: a page of them, and a batch change of their switch and power.
        g.MapGet("/gaming-key-features", (HttpContext ctx, Store store) =>
        {
            lock (store.Gate)
                return Http.V1(Http.Paginate(store.Seed.GamingKeyFeatures.OrderByDescending(f => f.Power).ThenBy(f => f.Name), Http.Page(ctx)));
        });
        g.MapPut("/gaming-key-features/batch", async (HttpContext ctx, Store store) =>
        {
            var dtos = await Http.Body<List<AdminUpdateGamingKeyFeatureDto>>(ctx, ApiJson.V1);
            if (dtos is null)
                return Http.Error(400, SolrelioErrorCode.Validation, "The body is not a list of key features.");
            if (dtos.FirstOrDefault(x => x.Power < 0) is { } negative)
                return Http.Error(400, SolrelioErrorCode.Validation, $"Key feature {negative.Id}: power cannot be negative.");
            lock (store.Gate)
            {
                if (dtos.FirstOrDefault(x => store.Seed.GamingKeyFeatures.All(f => f.Id != x.Id)) is { } missing)
                    return Http.NotFound($"Key feature {missing.Id}");
                foreach (var dto in dtos)
                {
                    var feature = store.Seed.GamingKeyFeatures.First(f => f.Id == dto.Id);
                    (feature.Enabled, feature.Power, feature.UpdatedDate) = (dto.Enabled, dto.Power, DateTime.UtcNow);
                }
                return Results.NoContent();
            }
        });

        // Prospective products of both kinds: a page, those found by name, and one denied,
        // accepted as a new catalogue game, or accepted into an existing game as another platform.
        MapProspects(g, "prospective-external-products", store => store.Seed.ProspectiveProducts, p => (p.ProductSourceId, p.ExternalId, p.Name));
        MapProspects(g, "prospective-external-provider-products", store => store.Seed.ProspectiveProviderProducts, p => (p.ProductSourceId, p.ExternalId, p.Name));

        // Trailer review: a page of the queue in one state (optionally with one hold), a verdict on
        // a render awaiting one (approve; reject with a note) or on an approved one (pull, with a
        // note), and a source's hold set or cleared.
        g.MapGet("/reframe/renders", (HttpContext ctx, Store store) =>
        {
            var state = Http.Enum<ReframeQueueState>(Http.Str(ctx, "State")) ?? ReframeQueueState.Pending;
            var hold = Http.Str(ctx, "Hold");
            lock (store.Gate)
                return Http.V1(Http.Paginate(store.Seed.ReframeRenders.Select(r => Render(store, r))
                    .Where(r => InState(r, state) && (hold is null || r.Source.Hold == hold)).OrderBy(r => r.CreatedAt),
                    new PaginationQuery(Http.Int(ctx, "Page") ?? 1, Http.Int(ctx, "PageSize") ?? 25)));
        });
        foreach (var (verdict, route) in new[] { (ReframeVerdict.Approved, "approve"), (ReframeVerdict.Rejected, "reject"), (ReframeVerdict.Pulled, "pull") })
        {
            var name = verdict.ToString().ToLowerInvariant();
            g.MapPost($"/reframe/renders/{{id:long}}/{route}", async (long id, HttpContext ctx, Store store) =>
            {
                var request = await Http.Body<ReframeDecisionRequest>(ctx, ApiJson.V1) ?? new ReframeDecisionRequest();
                if (verdict != ReframeVerdict.Approved && string.IsNullOrWhiteSpace(request.Note))
                    return Http.Error(400, SolrelioErrorCode.Validation, "Say why in a note.");
                lock (store.Gate)
                {
                    if (store.Seed.ReframeRenders.FirstOrDefault(r => r.Id == id) is not { } render)
                        return Http.NotFound($"Render {id}");
                    Render(store, render);
                    if (verdict == ReframeVerdict.Pulled ? Verdict(render) != "approved" : Verdict(render) is not null)
                        return Http.Error(409, SolrelioErrorCode.InvalidUserAction, verdict == ReframeVerdict.Pulled
                            ? "Only an approved render can be pulled." : $"This render is already {Verdict(render)}.");
                    if (verdict == ReframeVerdict.Approved && render.Source.Hold is not null)
                        return Http.Error(409, SolrelioErrorCode.InvalidUserAction, $"The source is on hold ({render.Source.Hold}).");
                    var decision = new AdminReframeDecisionDto
                    {
                        Id = store.NextId(), Verdict = name, Origin = "admin", ReviewerId = store.AccountOf(ctx.Current()).LegacyId.ToString(),
                        Note = request.Note, DecidedAt = DateTimeOffset.UtcNow
                    };
                    render.Decisions.Add(decision);
                    render.State = "decided";
                    return Http.V1(new ReframeDecisionResultDto { Decision = decision });
                }
            });
        }
        g.MapPut("/reframe/sources/{id:long}/hold", async (long id, HttpContext ctx, Store store) =>
        {
            var request = await Http.Body<ReframeHoldRequest>(ctx, ApiJson.V1);
            if (request is null || string.IsNullOrWhiteSpace(request.Hold))
                return Http.Error(400, SolrelioErrorCode.Validation, "Say which hold.");
            lock (store.Gate)
            {
                if (store.Seed.ReframeSources.FirstOrDefault(s => s.Id == id) is not { } source)
                    return Http.NotFound($"Source {id}");
                (source.Hold, source.HoldReason) = (request.Hold, request.Reason);
                return Http.V1(new ReframeHoldResultDto { SourceId = id, Hold = source.Hold, HoldReason = source.HoldReason });
            }
        });
        g.MapDelete("/reframe/sources/{id:long}/hold", (long id, Store store) =>
        {
            lock (store.Gate)
            {
                if (store.Seed.ReframeSources.FirstOrDefault(s => s.Id == id) is not { } source)
                    return Http.NotFound($"Source {id}");
                (source.Hold, source.HoldReason) = (null, null);
                return Http.V1(new ReframeHoldResultDto { SourceId = id });
            }
        });

        // v2 feature flags: each known flag with the state the gamer routes answer and where it
        // came from; a change is what they answer from then on.
        var flags = api.V2Authed.MapGroup("/admin/feature-flags").AddEndpointFilter(AdminRoutes.RequireAdmin);
        flags.MapGet("", (Store store) =>
        {
            lock (store.Gate)
                return Http.V2(KnownFeatureFlags.All.Select(f => (Flag: f, IsEnabled: FeatureFlags.IsEnabled(store, f.FeatureName) == true))
                    .Select(x => new FeatureFlagSummary(x.Flag.FeatureName, x.Flag.Description, x.IsEnabled, Source(store, x.Flag, x.IsEnabled))).ToList());
        });
        flags.MapPut("/{name}", async (string name, HttpContext ctx, Store store) =>
        {
            var body = await Http.Body<SetFeatureFlagRequest>(ctx, ApiJson.V2);
            if (body is null)
                return Http.Error(400, SolrelioErrorCode.Validation, "The body is not a flag value.");
            lock (store.Gate)
            {
                if (FeatureFlags.IsEnabled(store, name) is null)
                    return Http.NotFound($"Feature flag {name}");
                store.FeatureFlagOverrides[name] = body.IsEnabled;
                return Results.NoContent();
            }
        });
    }

    /// <summary>The routes of one kind of prospective product, held in the store's list of them.</summary>
    private static void MapProspects<T>(RouteGroupBuilder g, string path, Func<Store, List<T>> prospects, Func<T, (long ProductSourceId, string ExternalId, string Name)> product)
        where T : DtoBase
    {
        g.MapGet($"/{path}", (HttpContext ctx, Store store) =>
        {
            lock (store.Gate)
                return Http.V1(Http.Paginate(prospects(store).OrderBy(p => product(p).Name), Http.Page(ctx)));
        });
        g.MapGet($"/{path}/search", (HttpContext ctx, Store store) =>
        {
            var search = Http.Str(ctx, "search")?.Trim() ?? string.Empty;
            lock (store.Gate)
                return Http.V1(prospects(store).Where(p => product(p).Name.Contains(search, StringComparison.OrdinalIgnoreCase)).OrderBy(p => product(p).Name).ToList());
        });
        g.MapPost($"/{path}/{{id:long}}/deny", (long id, Store store) =>
        {
            lock (store.Gate)
                return prospects(store).RemoveAll(p => p.Id == id) > 0 ? Results.NoContent() : Http.NotFound($"Prospective product {id}");
        });
        g.MapPost($"/{path}/{{id:long}}/accept", (long id, Store store) =>
        {
            lock (store.Gate)
            {
                if (prospects(store).FirstOrDefault(p => p.Id == id) is not { } prospect)
                    return Http.NotFound($"Prospective product {id}");
                var (sourceId, externalId, name) = product(prospect);
                var platform = new SeedGamePlatform { InternalName = ProductSourceTypes.IdToInternalName(sourceId), ExternalId = externalId, CreatedDate = DateTime.UtcNow };
                if (store.Seed.Games.Any(x => x.Platforms.Any(p => p.InternalName == platform.InternalName && p.ExternalId == platform.ExternalId)))
                    return Http.Error(409, SolrelioErrorCode.InvalidProduct, $"{platform.InternalName} {platform.ExternalId} is already a catalogue game's.");
                store.Seed.Games.Add(new SeedGame { Id = store.NextId(), Name = name, Platforms = [platform] });
                prospects(store).Remove(prospect);
                return Results.NoContent();
            }
        });
        g.MapPost($"/{path}/{{id:long}}/accept/{{gameId:long}}", (long id, long gameId, Store store) =>
        {
            lock (store.Gate)
            {
                if (prospects(store).FirstOrDefault(p => p.Id == id) is not { } prospect)
                    return Http.NotFound($"Prospective product {id}");
                if (store.Game(gameId) is not { } game)
                    return Http.NotFound($"Game {gameId}");
                var (sourceId, externalId, _) = product(prospect);
                var internalName = ProductSourceTypes.IdToInternalName(sourceId);
                if (game.Platforms.Any(p => p.InternalName == internalName))
                    return Http.Error(409, SolrelioErrorCode.InvalidProduct, $"{game.Name} is already on {internalName}.");
                game.Platforms.Add(new SeedGamePlatform { InternalName = internalName, ExternalId = externalId, CreatedDate = DateTime.UtcNow });
                prospects(store).Remove(prospect);
                return Results.NoContent();
            }
        });
    }
}
