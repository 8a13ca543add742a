// Stands in for the Zendavia backend's v1 game, store and catalogue routes: search, details,
// per-profile marks (favourite, hidden, mods, bookmarks, wishlist), store listings, kollections (the featured one, the event status),
// organizations and the public lists (countries, languages, genres, player modes).
using Microsoft.AspNetCore.Http;
using Zendavia.Shared.Constants;
using Zendavia.Shared.Dtos.v1;
using Zendavia.Shared.Dtos.v1.Accounts;
using Zendavia.Shared.Dtos.v1.Accounts.Inventories;
using Zendavia.Shared.Dtos.v1.Public;
using Zendavia.Shared.Dtos.v1.Stores;
using Zendavia.Shared.Enums;

namespace ZendaviaApi;

public static class GameRoutes
{
    private static Profile? Me(Store store, HttpContext ctx) =>
        ctx.Current().ProfileId is { } id ? store.ProfileById(id) : null;

    private static GameMarks Marks(Profile? me, long gameId) =>
        me is not null && me.Games.TryGetValue(gameId, out var m) ? m : new GameMarks();

    private static ParentalRatingDto? Rating(SeedGame g) =>
        g.Rating is { } r ? new ParentalRatingDto { Id = r.Id, RatingBody = r.RatingBody, RatingName = r.RatingName } : null;

    private static string Named(List<SeedNamed> list, long id) => list.FirstOrDefault(n => n.Id == id)?.Name ?? string.Empty;

    /// <summary>A game matches a search by its name, or by one of its tags' or genres' names.</summary>
    private static bool Matches(Store store, SeedGame g, string search) =>
        g.Name.Contains(search, StringComparison.OrdinalIgnoreCase)
        || g.TagIds.Any(t => Named(store.Seed.Tags, t).Equals(search, StringComparison.OrdinalIgnoreCase))
        || g.GenreIds.Any(t => Named(store.Seed.Genres, t).Equals(search, StringComparison.OrdinalIgnoreCase));

    public static PublicGameDto Public(SeedGame g) => new()
    {
        Id = g.Id, Name = g.Name, Cover = g.Cover, BackgroundTitleCard = g.BackgroundTitleCard, Rating = Rating(g)
    };

    public static StoreGameSummaryDto Summary(Store store, SeedGame g, Profile? me) => new()
    {
        Id = g.Id,
        OrganizationId = g.OrganizationId,
        Name = g.Name,
        Summary = g.Summary,
        Background = g.Background,
        BackgroundTitleCard = g.BackgroundTitleCard,
        Cover = g.Cover,
        TitleCard = g.TitleCard,
        Genres = g.GenreIds.Select(id => Named(store.Seed.Genres, id)).ToList(),
        PlayerModes = g.PlayerModeIds.Select(id => Named(store.Seed.PlayerModes, id)).ToList(),
        Wishlisted = Marks(me, g.Id).Wishlisted,
        Price = g.Price,
        Sale = g.Sale,
        ReleaseDateUtc = g.ReleaseDate ?? default
    };

    private static List<InventoryGameSourceDto> Sources(Store store, SeedGame g, Profile? me) =>
        g.Platforms.Select(p =>
        {
            var sourceId = ProductSourceTypes.InternalNameToId(p.InternalName);
            return new InventoryGameSourceDto
            {
                ProductId = g.Id,
                InternalName = p.InternalName,
                DisplayName = ProductSourceTypes.IdToDisplayName(sourceId),
                ReleaseDateUtc = g.ReleaseDate,
                ExternalId = p.ExternalId,
                Playable = me is not null && store.Entitlements.Any(e => e.ProfileId == me.Id && e.ProductSourceId == sourceId && e.ExternalId == p.ExternalId),
                StorePageUrl = p.StorePageUrl ?? string.Empty
            };
        }).ToList();

    /// <summary>
    /// Filters a listing by a Refit-flattened GameQuery: Search, Genres, SourceFilter and the
    /// profile's marks (Wishlisted, Favorite, HasMods; Hidden lists only hidden games, otherwise
    /// hidden games are left out unless IncludeHidden).
    /// </summary>
    private static IEnumerable<SeedGame> Filter(Store store, HttpContext ctx, IEnumerable<SeedGame> games, Profile? me)
    {
        var search = Http.Str(ctx, "Search");
        var genres = Http.Many(ctx, "Genres").Select(v => long.TryParse(v, out var id) ? id : -1).Where(id => id >= 0).ToList();
        var sources = Http.Enum<GamePlatformType>(Http.Str(ctx, "SourceFilter")) ?? GamePlatformType.None;
        var hidden = Http.Bool(ctx, "Hidden") ?? false;
        var includeHidden = Http.Bool(ctx, "IncludeHidden") ?? false;
        var wishlisted = Http.Bool(ctx, "Wishlisted") ?? false;
        var favorite = Http.Bool(ctx, "Favorite") ?? false;
        var hasMods = Http.Bool(ctx, "HasMods") ?? false;

        return games
            .Where(g => search is null || Matches(store, g, search))
            .Where(g => genres.Count == 0 || g.GenreIds.Any(genres.Contains))
            .Where(g => sources == GamePlatformType.None || g.Platforms.Any(p => (sources & ProductSourceTypes.InternalNameToPlatformEnum(p.InternalName)) != 0))
            .Where(g => hidden ? Marks(me, g.Id).Hidden : includeHidden || !Marks(me, g.Id).Hidden)
            .Where(g => !wishlisted || Marks(me, g.Id).Wishlisted)
            .Where(g => !favorite || Marks(me, g.Id).Favorite)
            .Where(g => !hasMods || Marks(me, g.Id).HasMods);
    }

    /// <summary>Flips one of the caller's marks on a catalogue game.</summary>
    private static IResult Toggle(long gameId, HttpContext ctx, Store store, Action<GameMarks> flip)
    {
        lock (store.Gate)
        {
            if (store.Game(gameId) is null)
                return Http.NotFound($"Game {gameId}");
            if (Me(store, ctx) is not { } me)
                return Http.Error(409, "ProfileRequired", "Select a profile first.");
            flip(me.MarksFor(gameId));
            return Results.NoContent();
        }
    }

    public static void Map(Api api)
    {
        var g = api.V1Authed;
        var pub = api.V1Public;

        g.MapPost("/games/{gameId:long}/favorite", (long gameId, HttpContext ctx, Store store) => Toggle(gameId, ctx, store, m => m.Favorite = !m.Favorite));
        g.MapPost("/games/{gameId:long}/streaming-favorite", (long gameId, HttpContext ctx, Store store) => Toggle(gameId, ctx, store, m => m.StreamingFavorite = !m.StreamingFavorite));
        g.MapPost("/games/{gameId:long}/hidden", (long gameId, HttpContext ctx, Store store) => Toggle(gameId, ctx, store, m => m.Hidden = !m.Hidden));
        g.MapPost("/games/{gameId:long}/streaming-hidden", (long gameId, HttpContext ctx, Store store) => Toggle(gameId, ctx, store, m => m.StreamingHidden = !m.StreamingHidden));
        g.MapPost("/games/{gameId:long}/has-mods", (long gameId, HttpContext ctx, Store store) => Toggle(gameId, ctx, store, m => m.HasMods = !m.HasMods));
        g.MapPost("/games/{gameId:long}/streaming-has-mods", (long gameId, HttpContext ctx, Store store) => Toggle(gameId, ctx, store, m => m.StreamingHasMods = !m.StreamingHasMods));

        // Default launcher: one of the game's own platforms.
        g.MapPost("/games/{gameId:long}/default-launcher", (long gameId, HttpContext ctx, Store store) => SetLauncher(gameId, ctx, store, streaming: false));
        g.MapPost("/games/{gameId:long}/streaming-default-launcher", (long gameId, HttpContext ctx, Store store) => SetLauncher(gameId, ctx, store, streaming: true));

        // v1 IAccountsApiClient.ExecuteProductUserTagAction: wishlist, bookmark, hidden toggles.
        g.MapPost("/product-user-tags", async (HttpContext ctx, Store store) =>
        {
            var dto = await Http.Body<ProductUserTagActionDto>(ctx, ApiJson.V1);
            if (dto is null || !System.Enum.IsDefined(dto.ActionType))
                return Http.Error(400, SolrelioErrorCode.Validation, "The body is not a product tag action.");
            return Toggle(dto.ProductId, ctx, store, m =>
            {
                switch (dto.ActionType)
                {
                    case ProductUserTagActionType.ToggleWishlist:
                        m.Wishlisted = !m.Wishlisted;
                        break;
                    case ProductUserTagActionType.ToggleBookmark:
                        m.Bookmarked = !m.Bookmarked;
                        m.BookmarkedAt = m.Bookmarked ? DateTime.UtcNow : null;
                        break;
                    case ProductUserTagActionType.ToggleHidden:
                        m.Hidden = !m.Hidden;
                        break;
                }
            });
        });

        // Bookmarks, newest first.
        g.MapGet("/games/bookmarked", (HttpContext ctx, Store store) =>
        {
            lock (store.Gate)
            {
                var me = Me(store, ctx);
                var games = store.Seed.Games
                    .Where(x => Marks(me, x.Id).Bookmarked)
                    .OrderByDescending(x => Marks(me, x.Id).BookmarkedAt)
                    .Select(Public);
                return Http.V1(Http.Paginate(games, Http.Page(ctx)));
            }
        });

        g.MapGet("/games/search/{search}", (string search, HttpContext ctx, Store store) =>
        {
            lock (store.Gate)
            {
                var games = store.Seed.Games.Where(x => Matches(store, x, search)).OrderBy(x => x.Name).Select(Public);
                return Http.V1(new PublicSearchDto { ZendaviaGames = Http.Paginate(games, Http.Page(ctx)), IgdbGames = [] });
            }
        });

        g.MapGet("/games/quick-search/{search}", (string search, Store store) =>
        {
            lock (store.Gate)
                return Http.V1(store.Seed.Games.Where(x => Matches(store, x, search)).OrderBy(x => x.Name).Take(10)
                    .Select(x => new PublicGameSearchDto { Id = x.Id, Name = x.Name, BackgroundTitleCard = x.BackgroundTitleCard, Rating = Rating(x) })
                    .ToList());
        });

        g.MapGet("/games/{id:long}/details", (long id, HttpContext ctx, Store store) =>
        {
            lock (store.Gate)
            {
                if (store.Game(id) is not { } game)
                    return Http.NotFound($"Game {id}");
                var me = Me(store, ctx);
                var marks = Marks(me, id);
                var sources = Sources(store, game, me);
                return Http.V1(new GameDetailsDto
                {
                    Id = game.Id,
                    Name = game.Name,
                    Description = game.Description,
                    ReleaseDateUtc = game.ReleaseDate,
                    RawReleaseDate = game.ReleaseDate?.ToString("yyyy-MM-dd") ?? string.Empty,
                    Background = game.Background,
                    BackgroundTitleCard = game.BackgroundTitleCard,
                    Cover = game.Cover,
                    Icon = game.Icon,
                    TitleCard = game.TitleCard,
                    Developers = game.Developers.Select((n, i) => new DeveloperDto { Id = i + 1, Name = n }).ToList(),
                    Publishers = game.Publishers.Select((n, i) => new PublisherDto { Id = i + 1, Name = n }).ToList(),
                    Genres = game.GenreIds.Select(gid => store.Seed.Genres.First(x => x.Id == gid)).Select(x => new GamingGenreDto { Id = x.Id, Name = x.Name, Power = x.Power }).ToList(),
                    PlayerModes = game.PlayerModeIds.Select(pid => new GamingPlayerModeDto { Id = pid, Name = Named(store.Seed.PlayerModes, pid) }).ToList(),
                    Tags = game.TagIds.Select(tid => new GamingTagDto { Id = tid, Name = Named(store.Seed.Tags, tid) }).ToList(),
                    Rating = Rating(game),
                    ModSupport = game.ModSupport,
                    Media = game.Media,
                    Ownership = new GameOwnershipDto
                    {
                        Favorite = marks.Favorite,
                        Hidden = marks.Hidden,
                        Sources = sources.Where(s => s.Playable).Select(s => new GameOwnershipSourceDto
                        {
                            InternalName = s.InternalName,
                            StorePageUrl = s.StorePageUrl,
                            IsDefault = s.InternalName == marks.DefaultLauncher
                        }).ToList()
                    },
                    TrackingOptions = new GameTrackingOptionsDto { Bookmarked = marks.Bookmarked, Wishlisted = marks.Wishlisted },
                    Sources = sources
                });
            }
        });

        // Store listing filtered by the GameQuery, in name order.
        g.MapGet("/store/games", (HttpContext ctx, Store store) =>
        {
            lock (store.Gate)
            {
                var me = Me(store, ctx);
                return Http.V1(Http.Paginate(Filter(store, ctx, store.Seed.Games, me).OrderBy(x => x.Name).Select(x => Summary(store, x, me)), Http.Page(ctx)));
            }
        });

        g.MapGet("/store/games/organizations/{organizationId:long}", (long organizationId, HttpContext ctx, Store store) =>
        {
            lock (store.Gate)
            {
                if (store.Seed.Organizations.All(o => o.Id != organizationId))
                    return Http.NotFound($"Organization {organizationId}");
                var me = Me(store, ctx);
                var games = Filter(store, ctx, store.Seed.Games.Where(x => x.OrganizationId == organizationId), me).OrderBy(x => x.Name);
                return Http.V1(Http.Paginate(games.Select(x => Summary(store, x, me)), Http.Page(ctx)));
            }
        });

        // The games the seed marks as featured, in their sort order.
        g.MapGet("/store/games/featured", (Store store) =>
        {
            lock (store.Gate)
                return Http.V1(store.Seed.Games.Where(x => x.Featured is not null).OrderBy(x => x.Featured!.SortOrder)
                    .Select(x => new PublicFeaturedDto
                    {
                        SortOrder = x.Featured!.SortOrder,
                        CoverType = x.Featured.CoverType,
                        Game = new PublicFeatureGameDto
                        {
                            OrganizationId = x.OrganizationId, Name = x.Name, Cover = x.Cover,
                            Price = x.Price, Sale = x.Sale, ReleaseDateUtc = x.ReleaseDate ?? default
                        }
                    }).ToList());
        });

        // "Discover more": other games sharing the most genres and tags with this one.
        pub.MapGet("/public/games/{id:long}/discover", (long id, HttpContext ctx, Store store) =>
        {
            var amount = Http.Int(ctx, "gameAmount") ?? 6;
            lock (store.Gate)
            {
                if (store.Game(id) is not { } game)
                    return Http.NotFound($"Game {id}");
                return Http.V1(store.Seed.Games.Where(x => x.Id != id)
                    .OrderByDescending(x => x.GenreIds.Intersect(game.GenreIds).Count() + x.TagIds.Intersect(game.TagIds).Count())
                    .ThenBy(x => x.Name)
                    .Take(amount).Select(Public).ToList());
            }
        });

        // A unique kollection: the enabled desktop list the admin console marks so (featured,
        // trending, Zendavia+); with no list marked featured, the store's featured games in their order.
        pub.MapGet("/public/kollections/{attribute}", (string attribute, Store store) =>
        {
            if (!Enum.TryParse<UniqueKollectionAttribute>(attribute, true, out var unique) || unique == UniqueKollectionAttribute.None)
                return Http.NotFound($"Kollection {attribute}");
            lock (store.Gate)
            {
                var marked = PublicKollections(store).FirstOrDefault(k => unique switch
                {
                    UniqueKollectionAttribute.Featured => k.Featured,
                    UniqueKollectionAttribute.Trending => k.Trending,
                    _ => k.ZendaviaPlus
                });
                if (marked is null && unique != UniqueKollectionAttribute.Featured)
                    return Http.NotFound($"Kollection {attribute}");
                var games = marked is not null
                    ? marked.GameIds.Select(store.Game).OfType<SeedGame>().Select((x, i) => (Game: x, SortOrder: (long)i + 1))
                    : store.Seed.Games.Where(x => x.Featured is not null).OrderBy(x => x.Featured!.SortOrder).Select(x => (Game: x, SortOrder: (long)x.Featured!.SortOrder));
                return Http.V1(new FeaturedKollectionDto
                {
                    Id = marked?.Id ?? (long)unique,
                    Name = marked?.Name ?? unique.ToString(),
                    Games = games.Select(x => new FeaturedKollectionGameDto
                    {
                        Id = x.Game.Id, Name = x.Game.Name, ProductId = x.Game.Id, SortOrder = x.SortOrder,
                        BackgroundTitleCard = x.Game.BackgroundTitleCard, Icon = x.Game.Icon, Background = x.Game.Background, Rating = Rating(x.Game),
                        Links = Links(store, x.Game.Id)
                    }).ToList()
                });
            }
        });

        // Whether an event (an enabled desktop kollection set with kollections) runs now.
        pub.MapGet("/public/kollection-sets/status", (Store store) =>
        {
            lock (store.Gate)
            {
                var running = EventRoutes.Running(store);
                return Http.V1(new PublicEventKollectionStatusDto
                {
                    Active = running is not null, Name = running?.Name, Description = running?.Description, UpdatedDate = running?.UpdatedDate
                });
            }
        });

        pub.MapGet("/public/kollections", (Store store) =>
        {
            lock (store.Gate)
                return Http.V1(PublicKollections(store).Select(k => Kollection(store, k)).ToList());
        });

        g.MapGet("/organizations/{organizationId:long}", (long organizationId, Store store) =>
        {
            lock (store.Gate)
                return store.Seed.Organizations.FirstOrDefault(o => o.Id == organizationId) is { } o
                    ? Http.V1(Organization(o))
                    : Http.NotFound($"Organization {organizationId}");
        });

        // The organizations behind the games the caller's profile holds entitlements for.
        g.MapGet("/organizations/inventory", (HttpContext ctx, Store store) =>
        {
            lock (store.Gate)
            {
                var me = Me(store, ctx);
                var owned = store.Entitlements.Where(e => e.ProfileId == me?.Id).Select(e => store.Game(e.ItemId)?.OrganizationId).ToHashSet();
                return Http.V1(store.Seed.Organizations.Where(o => owned.Contains(o.Id)).Select(Organization).ToList());
            }
        });

        pub.MapGet("/countries", (Store store) => Http.V1(store.Seed.Countries));
        pub.MapGet("/languages", (Store store) => Http.V1(store.Seed.Languages.Select(l => new LanguageDto { Id = l.Id, Name = l.Name, Code = l.Code ?? string.Empty }).ToList()));
        pub.MapGet("/genres", (Store store) => Http.V1(store.Seed.Genres.Select(x => new GamingGenreDto { Id = x.Id, Name = x.Name, Power = x.Power }).ToList()));
        pub.MapGet("/player_modes", (Store store) => Http.V1(store.Seed.PlayerModes.Select(x => new GamingPlayerModeDto { Id = x.Id, Name = x.Name }).ToList()));
    }

    /// <summary>A game's storefront links, as the admin console's product links give them.</summary>
    private static List<GameLinkDto> Links(Store store, long gameId) =>
        (store.ProductLinks.GetValueOrDefault(gameId) ?? []).Where(l => l.Url is not null).Select(l => new GameLinkDto { Type = l.Type, Url = l.Url! }).ToList();

    /// <summary>The kollection lists gamers see: the enabled desktop ones, in the admin console's order.</summary>
    private static IEnumerable<SeedKollection> PublicKollections(Store store) =>
        store.Seed.Kollections.Where(k => k.Enabled && !k.IsMobile).OrderBy(k => k.SortOrder);

    public static KollectionDto Kollection(Store store, SeedKollection k) => new()
    {
        Id = k.Id,
        Name = k.Name,
        SortOrder = k.SortOrder,
        Variant = k.Variant,
        Games = k.GameIds.Select(store.Game).OfType<SeedGame>().Select((x, i) => new KollectionGameDto
        {
            Id = x.Id, Name = x.Name, Description = x.Summary, ProductId = x.Id, SortOrder = i + 1,
            Cover = x.Cover, BackgroundTitleCard = x.BackgroundTitleCard, Icon = x.Icon, Background = x.Background,
            Rating = Rating(x), Links = Links(store, x.Id),
            Developers = x.Developers.Select((n, j) => new DeveloperDto { Id = j + 1, Name = n }).ToList()
        }).ToList()
    };

    private static StoreOrganizationDto Organization(SeedOrganization o) => new()
    {
        Id = o.Id, Name = o.Name, Description = o.Description, BusinessUrl = o.BusinessUrl, ApplicationUrl = o.ApplicationUrl, Logo = o.Logo, Icon = o.Icon
    };

    private static IResult SetLauncher(long gameId, HttpContext ctx, Store store, bool streaming)
    {
        var platform = Http.Str(ctx, "platform");
        lock (store.Gate)
        {
            if (store.Game(gameId) is not { } game)
                return Http.NotFound($"Game {gameId}");
            if (platform is null || game.Platforms.All(p => p.InternalName != platform))
                return Http.Error(400, SolrelioErrorCode.Validation, $"{game.Name} is not on {platform}.");
            if (Me(store, ctx) is not { } me)
                return Http.Error(409, "ProfileRequired", "Select a profile first.");
            var marks = me.MarksFor(gameId);
            if (streaming)
                marks.StreamingDefaultLauncher = platform;
            else
                marks.DefaultLauncher = platform;
            return Results.NoContent();
        }
    }
}
