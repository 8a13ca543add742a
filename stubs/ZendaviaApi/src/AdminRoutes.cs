// Stands in for the Zendavia backend's v1 admin routes (IAdminApiClient) that the admin console's
// pages call: statistics, account search, reseed, kollection lists, kollection sets and their
// kollections, game searches, versioning, product builds (with the upload address a build's file
// goes to) and skins, worked out from the in-memory store; only accounts that hold the admin role
// may call them. AdminContentRoutes holds the rest.
using System.IO.Compression;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.DependencyInjection;
using Zendavia.Shared.Constants;
using Zendavia.Shared.Dtos.v1;
using Zendavia.Shared.Dtos.v1.Accounts;
using Zendavia.Shared.Dtos.v1.Admins;
using Zendavia.Shared.Dtos.v1.Admins.GamingEvents;
using Zendavia.Shared.Dtos.v1.Admins.KollectionSets;
using Zendavia.Shared.Dtos.v1.Admins.ProductBuilds;
using Zendavia.Shared.Enums;

namespace ZendaviaApi;

public static class AdminRoutes
{
    /// <summary>How many games a trending kollection list shows.</summary>
    public const int TrendingGameCount = 10;

    public static bool Holds(this Account account, Role role) => account.Role == role || account.OtherRoles.ContainsKey(role);

    /// <summary>Endpoint filter: 403 unless the session's account holds the admin role.</summary>
    public static async ValueTask<object?> RequireAdmin(EndpointFilterInvocationContext context, EndpointFilterDelegate next)
    {
        var ctx = context.HttpContext;
        var store = ctx.RequestServices.GetRequiredService<Store>();
        bool admin;
        lock (store.Gate)
            admin = store.AccountOf(ctx.Current()).Holds(Role.Admin);
        return admin ? await next(context) : Http.Error(403, SolrelioErrorCode.AuthError, "Only admins may do this.");
    }

    private static IEnumerable<SeedKollection> KollectionLists(Store store, bool? isMobile) =>
        store.Seed.Kollections.Where(k => isMobile is null || k.IsMobile == isMobile).OrderBy(k => k.SortOrder).ThenBy(k => k.Id);

    private static AdminKollectionListDto ListDto(Store store, SeedKollection k) => new()
    {
        Id = k.Id, Name = k.Name, SortOrder = k.SortOrder, Variant = k.Variant, Enabled = k.Enabled, IsMobile = k.IsMobile,
        Featured = k.Featured, Trending = k.Trending, ZendaviaPlus = k.ZendaviaPlus, GameCount = k.GameIds.Count(id => store.Game(id) is not null)
    };

    private static IEnumerable<AdminKollectionSetResponse> KollectionSets(Store store, bool? isMobile) =>
        store.KollectionSets.Where(s => isMobile is null || s.IsMobile == isMobile).OrderBy(s => s.StartDate).ThenBy(s => s.Id);

    private static AdminKollectionResponse KollectionDto(Store store, SeedKollection k) => new()
    {
        Id = k.Id, Name = k.Name, SortOrder = k.SortOrder, Variant = k.Variant, Enabled = k.Enabled, GameCount = k.GameIds.Count(id => store.Game(id) is not null)
    };

    /// <summary>The kollections of a set (an empty list for a set that has none yet).</summary>
    private static List<SeedKollection> KollectionsOf(Store store, long setId) =>
        store.SetKollections.TryGetValue(setId, out var kollections) ? kollections : store.SetKollections[setId] = [];

    private static SeedKollection? SetKollection(Store store, long id) => store.SetKollections.Values.SelectMany(k => k).FirstOrDefault(k => k.Id == id);

    private static AdminGameDto Game(SeedGame g) => new()
    {
        Id = g.Id,
        Name = g.Name,
        Cover = g.Cover ?? string.Empty,
        BackgroundTitleCard = g.BackgroundTitleCard ?? string.Empty,
        RecordStatus = RecordStatus.Active,
        ExternalGameSources = g.Platforms.Select(p => new AdminExternalGameSourceDto
        {
            ProductSourceId = ProductSourceTypes.InternalNameToId(p.InternalName), ExternalId = p.ExternalId, RecordStatus = RecordStatus.Active,
            CreatedDate = p.CreatedDate, UpdatedDate = p.CreatedDate
        }).ToList(),
        Developers = g.Developers.Select(d => new DeveloperDto { Name = d }).ToList(),
        Publishers = g.Publishers.Select(p => new PublisherDto { Name = p }).ToList()
    };

    private static AdminGameSummaryDto Summary(SeedGame g) => new()
    {
        Id = g.Id, Name = g.Name, Cover = g.Cover, BackgroundTitleCard = g.BackgroundTitleCard,
        ReleaseDateUtc = g.ReleaseDate, RawReleaseDate = g.ReleaseDate?.ToString("yyyy-MM-dd") ?? string.Empty
    };

    private static KollectionGameDto KollectionGame(SeedGame g, int sortOrder) => new()
    {
        Id = g.Id, Name = g.Name, Description = g.Summary, ProductId = g.Id, SortOrder = sortOrder, Cover = g.Cover,
        BackgroundTitleCard = g.BackgroundTitleCard, Icon = g.Icon, Background = g.Background,
        Rating = g.Rating is { } r ? new ParentalRatingDto { Id = r.Id, RatingBody = r.RatingBody, RatingName = r.RatingName } : null,
        Developers = g.Developers.Select((n, i) => new DeveloperDto { Id = i + 1, Name = n }).ToList()
    };

    /// <summary>Catalogue games whose name holds the search, by name.</summary>
    private static IEnumerable<SeedGame> GamesNamed(Store store, string name) =>
        store.Seed.Games.Where(g => g.Name.Contains(name.Trim(), StringComparison.OrdinalIgnoreCase)).OrderBy(g => g.Name);

    /// <summary>
    /// The games a kollection is given (each a catalogue game, none twice), in their sort order; or
    /// the error to answer.
    /// </summary>
    private static (List<long>? GameIds, IResult? Error) GameOrder(Store store, List<CreateKollectionGameDto>? games)
    {
        if (games is null)
            return (null, Http.Error(400, SolrelioErrorCode.Validation, "The body is not a list of games."));
        if (games.FirstOrDefault(x => store.Game(x.ProductId) is null) is { } missing)
            return (null, Http.NotFound($"Game {missing.ProductId}"));
        if (games.Select(x => x.ProductId).Distinct().Count() != games.Count)
            return (null, Http.Error(400, SolrelioErrorCode.Validation, "A game can be in a kollection only once."));
        return (games.OrderBy(x => x.SortOrder).Select(x => x.ProductId).ToList(), null);
    }

    /// <summary>
    /// The image a multipart upload carries (the app's clients send the file as "File" and its
    /// content type as "Type"), or null when there is none.
    /// </summary>
    internal static async Task<(IFormFile File, string Type)?> ImageUpload(HttpContext ctx)
    {
        if (!ctx.Request.HasFormContentType)
            return null;
        var form = await ctx.Request.ReadFormAsync();
        var type = form["Type"].ToString();
        return form.Files["File"] is { Length: > 0 } file && type.StartsWith("image/", StringComparison.OrdinalIgnoreCase) ? (file, type) : null;
    }

    /// <summary>The name an uploaded image is stored under: the path given, with the extension its content type names.</summary>
    internal static string ImageName(string path, string contentType) => $"{path}.{contentType[(contentType.IndexOf('/') + 1)..]}";

    public static void Map(Api api)
    {
        var g = api.V1Authed.MapGroup("/admins").AddEndpointFilter(RequireAdmin);

        // GetSolrelioStatistics: accounts by role, games and organizations.
        g.MapGet("/solrelio-statistics", (Store store) =>
        {
            lock (store.Gate)
                return Http.V1(new SolrelioStatisticsDto
                {
                    GamerCount = store.Accounts.Count(a => a.Holds(Role.Gamer)),
                    DevCount = store.Accounts.Count(a => a.Holds(Role.Developer)),
                    SuperDevCount = store.Accounts.Count(a => a.Holds(Role.SuperDeveloper)),
                    AdminCount = store.Accounts.Count(a => a.Holds(Role.Admin)),
                    GamesCount = store.Seed.Games.Count,
                    OrgCount = store.Seed.Organizations.Count
                });
        });

        // GetAccounts: accounts whose email or display name holds the query (all for none), with their roles.
        g.MapGet("/accounts", (HttpContext ctx, Store store) =>
        {
            var query = Http.Str(ctx, "query")?.Trim() ?? string.Empty;
            lock (store.Gate)
                return Http.V1(store.Accounts
                    .Select(a => (Account: a, Primary: store.PrimaryProfile(a)))
                    .Where(x => x.Account.Email.Contains(query, StringComparison.OrdinalIgnoreCase) || x.Primary.DisplayName.Contains(query, StringComparison.OrdinalIgnoreCase))
                    .OrderBy(x => x.Account.Email)
                    .Select(x => new AdminAccountDto
                    {
                        Id = x.Account.LegacyId.ToString(),
                        Email = x.Account.Email,
                        AccountRoles = x.Account.OtherRoles.Prepend(new(x.Account.Role, x.Account.RoleId)).Select(r => new AccountRoleDto
                        {
                            Id = r.Value, Role = r.Key, DisplayName = x.Primary.DisplayName, FallbackColorIndex = x.Primary.FallbackColorIndex,
                            SolrelioSkinId = x.Account.SolrelioSkinId, RecordStatus = RecordStatus.Active, CreatedDate = x.Primary.CreatedAt.UtcDateTime
                        }).ToList()
                    }).ToList());
        });

        // ReseedDatabase: the store goes back to the seed file.
        g.MapPost("/reseeds", (Store store, IConfiguration configuration) =>
        {
            var fresh = new Store(Seed.Load(ZendaviaApiServer.SeedPath(configuration)));
            lock (store.Gate)
                store.ResetTo(fresh);
            return Results.NoContent();
        });

        // Kollection lists: the enabled ones in their order, a page of all, a new one, a batch save,
        // a delete, and the games of one.
        g.MapGet("/kollection-lists/enabled", (HttpContext ctx, Store store) =>
        {
            lock (store.Gate)
                return Http.V1(KollectionLists(store, Http.Bool(ctx, "isMobile")).Where(k => k.Enabled).Select(k => ListDto(store, k)).ToList());
        });
        g.MapGet("/kollection-lists", (HttpContext ctx, Store store) =>
        {
            lock (store.Gate)
                return Http.V1(Http.Paginate(KollectionLists(store, Http.Bool(ctx, "isMobile")).Select(k => ListDto(store, k)), Http.Page(ctx)));
        });
        g.MapGet("/kollection-lists/trending-expected-count", () => Http.V1(TrendingGameCount));
        g.MapPost("/kollection-lists", async (HttpContext ctx, Store store) =>
        {
            var dto = await Http.Body<CreateKollectionListDto>(ctx, ApiJson.V1);
            if (dto is null || string.IsNullOrWhiteSpace(dto.Name))
                return Http.Error(400, SolrelioErrorCode.Validation, "A kollection list needs a name.");
            lock (store.Gate)
            {
                var list = new SeedKollection
                {
                    Id = store.NextId(), Name = dto.Name.Trim(), SortOrder = dto.SortOrder, Variant = dto.Variant, Enabled = dto.Enabled,
                    Featured = dto.Featured, ZendaviaPlus = dto.ZendaviaPlus, IsMobile = Http.Bool(ctx, "isMobile") ?? false
                };
                store.Seed.Kollections.Add(list);
                return Http.V1(ListDto(store, list));
            }
        });
        // A list is at most one of featured, trending and Zendavia Plus; each of those is held by one
        // list per platform; a trending list holds exactly TrendingGameCount games.
        g.MapPut("/kollection-lists/batch", async (HttpContext ctx, Store store) =>
        {
            var dtos = await Http.Body<List<KollectionListDto>>(ctx, ApiJson.V1);
            if (dtos is null || dtos.Count == 0)
                return Http.Error(400, SolrelioErrorCode.Validation, "The body is not a list of kollection lists.");
            lock (store.Gate)
            {
                var lists = store.Seed.Kollections.ToDictionary(k => k.Id);
                foreach (var dto in dtos)
                {
                    if (!lists.TryGetValue(dto.Id, out var list))
                        return Http.NotFound($"Kollection list {dto.Id}");
                    if (string.IsNullOrWhiteSpace(dto.Name))
                        return Http.Error(400, SolrelioErrorCode.Validation, "A kollection list needs a name.");
                    if (new[] { dto.Featured, dto.Trending, dto.ZendaviaPlus }.Count(f => f) > 1)
                        return Http.Error(400, SolrelioErrorCode.InvalidUserAction, $"{dto.Name} can be only one of featured, trending and Zendavia Plus.");
                    if (dto.Trending && ListDto(store, list).GameCount != TrendingGameCount)
                        return Http.Error(400, SolrelioErrorCode.InvalidUserAction, $"A trending kollection list must have exactly {TrendingGameCount} games; {dto.Name} has {ListDto(store, list).GameCount}.");
                }
                var after = store.Seed.Kollections.Select(k => dtos.LastOrDefault(d => d.Id == k.Id) is { } d
                    ? (k.IsMobile, d.Featured, d.Trending, d.ZendaviaPlus) : (k.IsMobile, k.Featured, k.Trending, k.ZendaviaPlus)).ToList();
                foreach (var platform in after.GroupBy(x => x.IsMobile))
                    if (platform.Count(x => x.Featured) > 1 || platform.Count(x => x.Trending) > 1 || platform.Count(x => x.ZendaviaPlus) > 1)
                        return Http.Error(409, SolrelioErrorCode.InvalidUserAction, "Only one kollection list per platform may be featured, trending or Zendavia Plus.");
                foreach (var dto in dtos)
                {
                    var list = lists[dto.Id];
                    list.Name = dto.Name.Trim();
                    (list.SortOrder, list.Variant, list.Enabled) = (dto.SortOrder, dto.Variant, dto.Enabled);
                    (list.Featured, list.Trending, list.ZendaviaPlus) = (dto.Featured, dto.Trending, dto.ZendaviaPlus);
                }
                return Results.NoContent();
            }
        });
        g.MapDelete("/kollection-lists/{id:long}", (long id, Store store) =>
        {
            lock (store.Gate)
            {
                if (store.Seed.Kollections.FirstOrDefault(k => k.Id == id) is not { } list)
                    return Http.NotFound($"Kollection list {id}");
                if (list.Enabled)
                    return Http.Error(409, SolrelioErrorCode.CanNotBeDeleted, "Disable the kollection list before deleting it.");
                store.Seed.Kollections.Remove(list);
                return Results.NoContent();
            }
        });
        g.MapGet("/kollection-games/by-list/{id:long}", (long id, Store store) =>
        {
            lock (store.Gate)
                return store.Seed.Kollections.FirstOrDefault(k => k.Id == id) is { } list
                    ? Http.V1(list.GameIds.Select(store.Game).OfType<SeedGame>().Select((x, i) => KollectionGame(x, i + 1)).ToList())
                    : Http.NotFound($"Kollection list {id}");
        });
        g.MapPost("/kollection-games/by-list/{id:long}", async (long id, HttpContext ctx, Store store) =>
        {
            var games = await Http.Body<List<CreateKollectionGameDto>>(ctx, ApiJson.V1);
            lock (store.Gate)
            {
                if (store.Seed.Kollections.FirstOrDefault(k => k.Id == id) is not { } list)
                    return Http.NotFound($"Kollection list {id}");
                var (gameIds, error) = GameOrder(store, games);
                if (error is not null)
                    return error;
                if (list.Trending && gameIds!.Count != TrendingGameCount)
                    return Http.Error(400, SolrelioErrorCode.InvalidUserAction, $"A trending kollection list must have exactly {TrendingGameCount} games.");
                list.GameIds = gameIds!;
                return Results.NoContent();
            }
        });

        // Kollection sets (the console's events): enabled ones, those of a platform, a page of all,
        // a new one, a batch save, a delete, a banner and the preview gamers would see.
        g.MapGet("/kollection-sets/enabled", (HttpContext ctx, Store store) =>
        {
            lock (store.Gate)
                return Http.V1(KollectionSets(store, Http.Bool(ctx, "isMobile")).Where(s => s.Enabled).ToList());
        });
        g.MapGet("/kollection-sets/by-platform", (HttpContext ctx, Store store) =>
        {
            if (Http.Bool(ctx, "isMobile") is not { } isMobile)
                return Http.Error(400, SolrelioErrorCode.Validation, "Say which platform (isMobile).");
            lock (store.Gate)
                return Http.V1(KollectionSets(store, isMobile).ToList());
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
        // UpdateKollectionSets: every set sent is saved, or none; the answer is the first of them.
        g.MapPut("/kollection-sets", async (HttpContext ctx, Store store) =>
        {
            var requests = await Http.Body<List<AdminKollectionSetRequest>>(ctx, ApiJson.V1);
            if (requests is null || requests.Count == 0)
                return Http.Error(400, SolrelioErrorCode.Validation, "The body is not a list of kollection sets.");
            lock (store.Gate)
            {
                foreach (var request in requests)
                {
                    if (store.KollectionSets.All(s => s.Id != request.Id))
                        return Http.NotFound($"Kollection set {request.Id}");
                    if (string.IsNullOrWhiteSpace(request.Name))
                        return Http.Error(400, SolrelioErrorCode.Validation, "A kollection set needs a name.");
                    if (request.EndDate < request.StartDate)
                        return Http.Error(400, SolrelioErrorCode.Validation, $"{request.Name} cannot end before it starts.");
                }
                foreach (var request in requests)
                {
                    var set = store.KollectionSets.First(s => s.Id == request.Id);
                    (set.Name, set.Description, set.Enabled, set.IsMobile) = (request.Name.Trim(), request.Description, request.Enabled, request.IsMobile);
                    (set.BackgroundColorArgb, set.BannerColorArgb) = (request.BackgroundColorArgb, request.BannerColorArgb);
                    (set.StartDate, set.EndDate, set.UpdatedDate) = (request.StartDate, request.EndDate, DateTime.UtcNow);
                }
                return Http.V1(store.KollectionSets.First(s => s.Id == requests[0].Id));
            }
        });
        g.MapDelete("/kollection-sets/{id:long}", (long id, Store store) =>
        {
            lock (store.Gate)
            {
                if (store.KollectionSets.FirstOrDefault(s => s.Id == id) is not { } set)
                    return Http.NotFound($"Kollection set {id}");
                if (set.Enabled)
                    return Http.Error(409, SolrelioErrorCode.CanNotBeDeleted, "Disable the kollection set before deleting it.");
                store.KollectionSets.Remove(set);
                store.SetKollections.Remove(id);
                return Results.NoContent();
            }
        });
        g.MapPut("/kollection-sets/{id:long}/banner", async (long id, HttpContext ctx, Store store) =>
        {
            var upload = await ImageUpload(ctx);
            lock (store.Gate)
            {
                if (store.KollectionSets.FirstOrDefault(s => s.Id == id) is not { } set)
                    return Http.NotFound($"Kollection set {id}");
                if (upload is not { } image)
                    return Http.Error(400, SolrelioErrorCode.InvalidFileType, "A banner is an image file.");
                set.BannerUrl = ImageName($"kollection-sets/{id}/banner", image.Type);
                set.UpdatedDate = DateTime.UtcNow;
                return Http.V1(new FileUploadResponseDto { FileName = set.BannerUrl });
            }
        });
        g.MapGet("/kollection-sets/{id:long}/preview", (long id, Store store) =>
        {
            lock (store.Gate)
            {
                if (store.KollectionSets.FirstOrDefault(s => s.Id == id) is not { } set)
                    return Http.NotFound($"Kollection set {id}");
                return Http.V1(new KollectionSetDto
                {
                    Id = set.Id, Name = set.Name, BackgroundColorArgb = set.BackgroundColorArgb, UpdatedDate = set.UpdatedDate,
                    Kollections = KollectionsOf(store, id).Where(k => k.Enabled).OrderBy(k => k.SortOrder).Select(k => new KollectionDto
                    {
                        Id = k.Id, Name = k.Name, SortOrder = k.SortOrder, Variant = k.Variant,
                        Games = k.GameIds.Select(store.Game).OfType<SeedGame>().Select((x, i) => KollectionGame(x, i + 1)).ToList()
                    }).ToList()
                });
            }
        });

        // The kollections of a set: enabled ones in order, a page of all, a new one, a batch save,
        // a delete, and the games of one.
        g.MapGet("/kollection-sets/{setId:long}/kollections/enabled", (long setId, Store store) =>
        {
            lock (store.Gate)
                return store.KollectionSets.Any(s => s.Id == setId)
                    ? Http.V1(KollectionsOf(store, setId).Where(k => k.Enabled).OrderBy(k => k.SortOrder).Select(k => KollectionDto(store, k)).ToList())
                    : Http.NotFound($"Kollection set {setId}");
        });
        g.MapGet("/kollection-sets/{setId:long}/kollections", (long setId, HttpContext ctx, Store store) =>
        {
            lock (store.Gate)
                return store.KollectionSets.Any(s => s.Id == setId)
                    ? Http.V1(Http.Paginate(KollectionsOf(store, setId).OrderBy(k => k.SortOrder).ThenBy(k => k.Id).Select(k => KollectionDto(store, k)), Http.Page(ctx)))
                    : Http.NotFound($"Kollection set {setId}");
        });
        g.MapPost("/kollection-sets/{setId:long}/kollections", async (long setId, HttpContext ctx, Store store) =>
        {
            var request = await Http.Body<AdminKollectionRequest>(ctx, ApiJson.V1);
            if (request is null || string.IsNullOrWhiteSpace(request.Name))
                return Http.Error(400, SolrelioErrorCode.Validation, "A kollection needs a name.");
            lock (store.Gate)
            {
                if (store.KollectionSets.All(s => s.Id != setId))
                    return Http.NotFound($"Kollection set {setId}");
                var kollection = new SeedKollection
                {
                    Id = store.NextId(), Name = request.Name.Trim(), SortOrder = request.SortOrder, Variant = request.Variant, Enabled = request.Enabled
                };
                KollectionsOf(store, setId).Add(kollection);
                return Http.V1(KollectionDto(store, kollection));
            }
        });
        g.MapPut("/kollection-sets/{setId:long}/kollections", async (long setId, HttpContext ctx, Store store) =>
        {
            var requests = await Http.Body<List<AdminKollectionRequest>>(ctx, ApiJson.V1);
            if (requests is null || requests.Count == 0)
                return Http.Error(400, SolrelioErrorCode.Validation, "The body is not a list of kollections.");
            lock (store.Gate)
            {
                foreach (var request in requests)
                {
                    if (store.SetKollections.GetValueOrDefault(setId)?.Any(k => k.Id == request.Id) != true)
                        return Http.NotFound($"Kollection {request.Id} of set {setId}");
                    if (string.IsNullOrWhiteSpace(request.Name))
                        return Http.Error(400, SolrelioErrorCode.Validation, "A kollection needs a name.");
                }
                foreach (var request in requests)
                {
                    var kollection = SetKollection(store, request.Id)!;
                    (kollection.Name, kollection.SortOrder, kollection.Variant, kollection.Enabled) = (request.Name.Trim(), request.SortOrder, request.Variant, request.Enabled);
                }
                return Http.V1(KollectionDto(store, SetKollection(store, requests[0].Id)!));
            }
        });
        g.MapDelete("/kollection-sets/{setId:long}/kollections/{id:long}", (long setId, long id, Store store) =>
        {
            lock (store.Gate)
            {
                if (store.SetKollections.GetValueOrDefault(setId)?.FirstOrDefault(k => k.Id == id) is not { } kollection)
                    return Http.NotFound($"Kollection {id} of set {setId}");
                if (kollection.Enabled)
                    return Http.Error(409, SolrelioErrorCode.CanNotBeDeleted, "Disable the kollection before deleting it.");
                store.SetKollections[setId].Remove(kollection);
                return Results.NoContent();
            }
        });
        g.MapGet("/kollections/{kollectionId:long}/games", (long kollectionId, Store store) =>
        {
            lock (store.Gate)
                return SetKollection(store, kollectionId) is { } kollection
                    ? Http.V1(kollection.GameIds.Select(store.Game).OfType<SeedGame>().Select((x, i) => new AdminKollectionGameDto
                    {
                        Id = x.Id, ProductId = x.Id, SortOrder = i + 1, Name = x.Name, BackgroundTitleCard = x.BackgroundTitleCard
                    }).ToList())
                    : Http.NotFound($"Kollection {kollectionId}");
        });
        g.MapPost("/kollections/{kollectionId:long}/games", async (long kollectionId, HttpContext ctx, Store store) =>
        {
            var games = await Http.Body<List<CreateKollectionGameDto>>(ctx, ApiJson.V1);
            lock (store.Gate)
            {
                if (SetKollection(store, kollectionId) is not { } kollection)
                    return Http.NotFound($"Kollection {kollectionId}");
                var (gameIds, error) = GameOrder(store, games);
                if (error is not null)
                    return error;
                kollection.GameIds = gameIds!;
                return Http.V1(gameIds!.Select(store.Game).Select((x, i) => new AdminKollectionGameDto
                {
                    Id = x!.Id, ProductId = x.Id, SortOrder = i + 1, Name = x.Name, BackgroundTitleCard = x.BackgroundTitleCard
                }).ToList());
            }
        });

        // SearchGames (versioning, prospective products), SearchGamesSummary (kollections, links,
        // suggested games) and GetProductsWithZendaviaExternalProducts (builds: only games that
        // Zendavia itself ships can have builds).
        g.MapGet("/products/games/{name}", (string name, HttpContext ctx, Store store) =>
        {
            lock (store.Gate)
                return Http.V1(Http.Paginate(GamesNamed(store, name).Select(Game), Http.Page(ctx)));
        });
        g.MapGet("/products/games/summary/{search}", (string search, HttpContext ctx, Store store) =>
        {
            lock (store.Gate)
                return Http.V1(Http.Paginate(GamesNamed(store, search).Select(Summary), Http.Page(ctx)));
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

        MapProductBuilds(api, g);

        // Skins: all, highest priority first; one; and a change of one (name, description, priority, dates).
        g.MapGet("/solrelio-skins", (Store store) =>
        {
            lock (store.Gate)
                return Http.V1(store.Seed.Skins.OrderByDescending(s => s.Priority).Select(Skin).ToList());
        });
        g.MapGet("/solrelio-skins/{id:long}", (long id, Store store) =>
        {
            lock (store.Gate)
                return store.Seed.Skins.FirstOrDefault(s => s.Id == id) is { } skin ? Http.V1(Skin(skin)) : Http.NotFound($"Skin {id}");
        });
        g.MapPut("/solrelio-skins/{id:long}", async (long id, HttpContext ctx, Store store) =>
        {
            var dto = await Http.Body<UpdateSolrelioSkinDto>(ctx, ApiJson.V1);
            if (dto is null || string.IsNullOrWhiteSpace(dto.Name))
                return Http.Error(400, SolrelioErrorCode.Validation, "A skin needs a name.");
            if (dto.EndDate <= dto.StartDate)
                return Http.Error(400, SolrelioErrorCode.Validation, "A skin's end date must be after its start date.");
            lock (store.Gate)
            {
                if (store.Seed.Skins.FirstOrDefault(s => s.Id == id) is not { } skin)
                    return Http.NotFound($"Skin {id}");
                (skin.Name, skin.Description, skin.StartDate, skin.EndDate) = (dto.Name.Trim(), dto.Description, dto.StartDate, dto.EndDate);
                skin.Priority = dto.Priority ?? skin.Priority;
                return Http.V1(Skin(skin));
            }
        });

        AdminContentRoutes.Map(api, g);
    }

    private static SolrelioSkinDto Skin(SeedSkin s) => new()
    {
        Id = s.Id, Name = s.Name, Description = s.Description, Priority = s.Priority, StartDate = s.StartDate, EndDate = s.EndDate
    };

    /// <summary>
    /// Product builds: a game's builds, a new one, the address its zipped file is uploaded to (as a
    /// storage service's presigned address would be: a token in the query, no session), the
    /// upload itself, validation (the file is the zip the build describes, holding its executable;
    /// it becomes the build's package) and delete.
    /// </summary>
    private static void MapProductBuilds(Api api, RouteGroupBuilder g)
    {
        g.MapGet("/product-builds/{productId:long}", (long productId, HttpContext ctx, Store store) =>
        {
            lock (store.Gate)
            {
                if (store.Game(productId) is null)
                    return Http.NotFound($"Game {productId}");
                return Http.V1(Http.Paginate(store.ProductBuilds.Where(b => b.ProductId == productId).OrderByDescending(b => b.CreatedDate), Http.Page(ctx)));
            }
        });
        g.MapPost("/product-builds", async (HttpContext ctx, Store store) =>
        {
            var dto = await Http.Body<AdminCreateProductBuildDto>(ctx, ApiJson.V1);
            if (dto is null || string.IsNullOrWhiteSpace(dto.Version))
                return Http.Error(400, SolrelioErrorCode.Validation, "A build needs a version.");
            if (Path.IsPathRooted(dto.ExecutablePath) || dto.ExecutablePath.Replace('\\', '/').Split('/').Contains(".."))
                return Http.Error(400, SolrelioErrorCode.BuildFileName, "The executable must be inside the build's folder.");
            if (dto.SizeInBytes <= 0 || dto.CompressedSizeInBytes <= 0)
                return Http.Error(400, SolrelioErrorCode.Validation, "A build has a size.");
            lock (store.Gate)
            {
                if (store.Game(dto.ProductId) is not { } game)
                    return Http.NotFound($"Game {dto.ProductId}");
                if (game.Platforms.All(p => ProductSourceTypes.InternalNameToId(p.InternalName) != ProductSourceTypes.ZendaviaId))
                    return Http.Error(400, SolrelioErrorCode.InvalidProduct, $"{game.Name} is not shipped by Zendavia.");
                if (store.ProductBuilds.Any(b => b.ProductId == dto.ProductId && b.Version == dto.Version.Trim()))
                    return Http.Error(409, SolrelioErrorCode.BuildExists, $"{game.Name} already has a build {dto.Version.Trim()}.");
                var now = DateTime.UtcNow;
                var build = new AdminProductBuildDto
                {
                    Id = store.NextId(), ProductId = dto.ProductId, Version = dto.Version.Trim(), ExecutablePath = dto.ExecutablePath,
                    SizeInBytes = dto.SizeInBytes, CompressedSizeInBytes = dto.CompressedSizeInBytes, RecordStatus = RecordStatus.Active,
                    CreatedDate = now, UpdatedDate = now
                };
                store.ProductBuilds.Add(build);
                return Http.V1(build);
            }
        });
        g.MapGet("/product-builds/{id:long}/upload", (long id, HttpContext ctx, Store store) =>
        {
            lock (store.Gate)
            {
                if (store.ProductBuilds.FirstOrDefault(b => b.Id == id) is not { } build)
                    return Http.NotFound($"Product build {id}");
                if (build.IsValid)
                    return Http.Error(409, SolrelioErrorCode.BuildExists, "This build's file is already uploaded and validated.");
                var upload = store.BuildUploads[id] = new BuildUpload { Token = Secrets.Token() };
                return Http.V1(new AdminProductBuildUploadDto
                {
                    Url = $"{ctx.Request.Scheme}://{ctx.Request.Host}/uploads/product-builds/{id}?token={upload.Token}",
                    ContentType = "application/zip", SizeInBytes = build.SizeInBytes, CompressedSizeInBytes = build.CompressedSizeInBytes
                });
            }
        });
        api.App.MapPut("/uploads/product-builds/{id:long}", async (long id, HttpContext ctx, Store store) =>
        {
            // A build is a game's files: as a storage address, take any size (the server's default stops at 30 MB).
            ctx.Features.Get<Microsoft.AspNetCore.Http.Features.IHttpMaxRequestBodySizeFeature>()!.MaxRequestBodySize = null;
            using var body = new MemoryStream();
            await ctx.Request.Body.CopyToAsync(body);
            lock (store.Gate)
            {
                if (!store.BuildUploads.TryGetValue(id, out var upload) || upload.Token != Http.Str(ctx, "token"))
                    return Http.Error(403, SolrelioErrorCode.AuthError, "This upload address is not valid.");
                upload.Bytes = body.ToArray();
                return Results.Ok();
            }
        });
        g.MapPut("/product-builds/{id:long}/validate", (long id, Store store) =>
        {
            lock (store.Gate)
            {
                if (store.ProductBuilds.FirstOrDefault(b => b.Id == id) is not { } build)
                    return Http.NotFound($"Product build {id}");
                if (store.BuildUploads.GetValueOrDefault(id)?.Bytes is not { } bytes)
                    return Http.Error(400, SolrelioErrorCode.UploadFailed, "No file was uploaded for this build.");
                if (bytes.Length != build.CompressedSizeInBytes)
                    return Http.Error(400, SolrelioErrorCode.BuildChecksum, $"The uploaded file has {bytes.Length} bytes; the build says {build.CompressedSizeInBytes}.");
                List<string> entries;
                try
                {
                    using var zip = new ZipArchive(new MemoryStream(bytes), ZipArchiveMode.Read);
                    entries = zip.Entries.Select(e => e.FullName.Replace('\\', '/')).ToList();
                }
                catch (InvalidDataException)
                {
                    return Http.Error(400, SolrelioErrorCode.BuildFileType, "The uploaded file is not a zip.");
                }
                if (!entries.Contains(build.ExecutablePath.Replace('\\', '/')))
                    return Http.Error(400, SolrelioErrorCode.BuildFileName, $"The zip holds no {build.ExecutablePath}.");
                build.IsValid = true;
                build.GameBuildFileId = store.NextId();
                build.UpdatedDate = DateTime.UtcNow;
                store.BuildFiles[build.GameBuildFileId.Value] = bytes;
                return Results.NoContent();
            }
        });
        g.MapDelete("/product-builds/{id:long}", (long id, Store store) =>
        {
            lock (store.Gate)
            {
                if (store.ProductBuilds.FirstOrDefault(b => b.Id == id) is not { } build)
                    return Http.NotFound($"Product build {id}");
                store.ProductBuilds.Remove(build);
                store.BuildUploads.Remove(id);
                if (build.GameBuildFileId is { } file)
                    store.BuildFiles.Remove(file);
                return Results.NoContent();
            }
        });
    }
}
